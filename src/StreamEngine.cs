internal class StreamEngine
{
}
