internal class IdentifierLookup
{
}
