internal class Word64
{
}
