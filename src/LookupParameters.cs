internal class LookupParameters
{
}
