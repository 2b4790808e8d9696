internal class ChunkedStream
{
}
