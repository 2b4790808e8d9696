internal interface IByteStream
{
}
