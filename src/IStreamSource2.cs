/// <summary>
/// Content that can be opened as a stream.
/// </summary>
internal interface IStreamSource2
{
}
