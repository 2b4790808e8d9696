internal abstract class ByteBlock
{
}
