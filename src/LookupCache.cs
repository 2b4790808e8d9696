internal class LookupCache
{
}
