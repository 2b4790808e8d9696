/// <summary>
/// Nests a reader that keeps its length as a long but passes it to the base as an int.
/// </summary>
internal sealed class SpanStreamHelpers
{
    private sealed class SizedBufferReader : BufferedReaderBase
    {
        private readonly long length;

        internal SizedBufferReader(BufferSource wrapper, byte[] buffer, long length) : base(wrapper, buffer, (int)length)
        {
            this.length = length;
        }
    }
}
