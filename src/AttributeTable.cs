internal class AttributeTable
{
}
