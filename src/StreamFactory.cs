internal class StreamFactory
{
}
