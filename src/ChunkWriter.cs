/*
 * Holds a key buffer and a node provider, plus three private mapper types. Each mapper stores a
 * prefix, a suffix and a count beside a different source: a byte stream, a tag source, or a cipher
 * with an index. Built from a key buffer, the writer makes its own hash provider from it. Built
 * from a provider, it has no key buffer.
 */
using System;

internal sealed class ChunkWriter
{
	private sealed class KeyedChunk : IMapper
	{
		private readonly IByteStream stream;

		private readonly byte[] prefix;

		private readonly byte[] suffix;

		private readonly int count;

		public KeyedChunk(IByteStream stream, byte[] prefix, byte[] suffix, int count)
		{
			this.stream = stream;
			this.prefix = prefix;
			this.suffix = suffix;
			this.count = count;
		}
	}

	private sealed class TaggedChunk : IMapper
	{
		private readonly TagSource source;

		private readonly byte[] prefix;

		private readonly byte[] suffix;

		private readonly int count;

		public TaggedChunk(TagSource source, byte[] prefix, byte[] suffix, int count)
		{
			this.source = source;
			this.prefix = prefix;
			this.suffix = suffix;
			this.count = count;
		}
	}

	private sealed class IndexedChunk : IMapper
	{
		private readonly TableCipherBase cipher;

		private readonly int index;

		private readonly byte[] prefix;

		private readonly byte[] suffix;

		private readonly int count;

		public IndexedChunk(TableCipherBase cipher, int index, byte[] prefix, byte[] suffix, int count)
		{
			this.cipher = cipher;
			this.index = index;
			this.prefix = prefix;
			this.suffix = suffix;
			this.count = count;
		}
	}

	private readonly KeyBuffer keyBuffer;

	private readonly INodeProvider provider;

	private byte[] buffer;

	/// <summary>
	/// Both sizes start at 256 on every instance, whichever constructor runs.
	/// </summary>
	private int blockSize = 256;

	private int chunkSize = 256;

	public ChunkWriter(KeyBuffer keyBuffer, bool enabled)
	{
		if (keyBuffer == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071042859));
		}
		this.keyBuffer = keyBuffer;
		provider = new HashProvider(keyBuffer, enabled);
	}

	public ChunkWriter(INodeProvider provider)
	{
		// This path leaves the key buffer null and stores the provider as given.
		keyBuffer = null;
		this.provider = provider;
	}
}
