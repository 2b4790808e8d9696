internal abstract class KeyFactory
{
}
