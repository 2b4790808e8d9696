internal abstract class StreamBase3
{
}
