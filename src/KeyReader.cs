internal class KeyReader
{
}
