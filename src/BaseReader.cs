internal abstract class BaseReader
{
}
