internal abstract class BaseWrapper
{
}
