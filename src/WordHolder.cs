internal class WordHolder
{
}
