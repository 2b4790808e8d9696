internal class BufferedReaderBase
{
}
