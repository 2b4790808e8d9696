internal class StreamDecoder
{
}
