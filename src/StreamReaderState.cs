/// <summary>
/// What IStreamReader.GetReader returns.
/// </summary>
internal sealed class StreamReaderState
{
}
