internal class Word32
{
}
