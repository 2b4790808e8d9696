internal class KeyNoncePair
{
}
