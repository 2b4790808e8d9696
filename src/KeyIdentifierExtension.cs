internal class KeyIdentifierExtension
{
}
