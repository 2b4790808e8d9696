internal abstract class StreamHolderBase
{
}
