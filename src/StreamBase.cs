internal abstract class StreamBase
{
}
