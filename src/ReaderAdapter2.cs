/*
 * Wraps a chunk reader in a secure buffer that implements IPosition.
 */
using System.IO.Compression;

internal sealed class ReaderAdapter2 : SecureBuffer, IPosition
{
	private readonly ChunkReader reader;
	internal ReaderAdapter2(ChunkReader reader)
	{
		this.reader = reader;
	}
}
