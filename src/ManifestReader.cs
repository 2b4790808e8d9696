/*
 * Reads a content envelope on construction, registers one stream per distinct entry identifier,
 * and settles which cipher holder and content type to use. An entry whose identifier lookup or
 * stream creation throws RegistryException is skipped. Any IOException is rethrown as
 * ConfigException. Version comes from the envelope.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class ManifestReader : WrappedStreamBase
{
	private ContentEnvelope content;

	private DataNode contentType;

	private CipherStreamHolder cipherHolder;

	private GroupedItems groups;

	private KeyParser keyParser;

	private KeyParser secondaryKeyParser;

	private bool closed;

	private readonly Dictionary<DataNode, IByteStream> streams = new Dictionary<DataNode, IByteStream>();

	public ManifestReader(CipherStreamHolder holder, Stream stream)
		: base(stream)
	{
		try
		{
			cipherHolder = holder;
			content = ContentEnvelope.GetInstance(BufferFactory.Get(16));
			EnumeratorBase2 enumerator = content.GetEntries();
			IPosition position;
			while ((position = enumerator.NextElement()) != null)
			{
				ProviderWrapper wrapper = ProviderWrapper.GetInstance(position);
				try
				{
					DataNode identifier = wrapper.GetIdentifier();
					// The first stream registered for an identifier is kept; later duplicates are
					// ignored.
					if (!streams.ContainsKey(identifier))
					{
						streams[identifier] = StreamRegistry.Create(identifier);
					}
				}
				catch (RegistryException)
				{
				}
			}
			KeyPair2 info = content.GetContentInfo();
			ByteBlock block = (ByteBlock)info.GetField(4);
			if (block != null)
			{
				CipherStreamHolder created = new CipherStreamHolder(info.GetContentType(), block.GetOctets());
				// A passed-in holder wins; the one built from field 4 is then closed unused.
				if (cipherHolder == null)
				{
					cipherHolder = created;
				}
				else
				{
					created.Close();
				}
			}
			contentType = ((cipherHolder == null) ? info.GetContentType() : cipherHolder.GetContentType());
		}
		catch (IOException ex)
		{
			throw new ConfigException("Malformed Content: " + ex.Message, ex);
		}
	}

	public int Version => content.Version.IntValue();
}
