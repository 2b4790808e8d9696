internal abstract class ChunkSourceBase
{
}
