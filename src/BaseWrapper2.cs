internal class BaseWrapper2
{
}
