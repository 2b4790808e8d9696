/// <summary>
/// Base of the views that hand out data chunks.
/// </summary>
internal abstract class ChunkSourceBase
{
}
