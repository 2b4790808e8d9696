internal class TagCatalog
{
}
