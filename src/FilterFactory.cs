internal class FilterFactory
{
}
