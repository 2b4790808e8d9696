internal class ByteStreamFactory
{
}
