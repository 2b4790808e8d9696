internal abstract class WrappedStreamBase
{
}
