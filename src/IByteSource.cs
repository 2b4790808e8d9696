internal interface IByteSource
{
}
