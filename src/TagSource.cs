internal class TagSource
{
}
