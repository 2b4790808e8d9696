internal class ByteCodec
{
}
