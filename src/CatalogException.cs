internal class CatalogException
{
}
