/*
 * Wraps a stream and, in its constructor, builds a channel from an archive object: the archive
 * supplies an optional key pair, a key parser, and a source whose provider and stream feed the
 * factory the channel is created from.
 */
using System.IO;

internal sealed class ChannelSession : WrappedStreamBase
{
	internal KeyedGrouping Channel;

	internal ModuleInfo Archive;

	private ProviderWrapper provider;

	private NodeCollection nodes;

	private bool enabled;

	private ByteBuffer buffer;

	public ChannelSession(Stream stream)
		: base(stream)
	{
		enabled = true;
		Archive = new ModuleInfo((SecureBuffer)(object)BufferFactory.aawl(16));
		KeyPair keyPair = Archive.ailb();
		// A null key pair leaves the buffer null instead of wrapping it.
		buffer = keyPair switch
		{
			null => null, 
			_ => new ByteBuffer(keyPair), 
		};
		KeyParser parser = KeyParser.obg((object)Archive.bmkv().__n99e40bf01256b607eae5cf2c());
		wh source = Archive.bmkw();
		provider = source.bjwo();
		IStreamSource2 streamSource = new StreamSource(((ByteBlock)(object)source.llq(4)).__nd9385a24f2326d2643f145ff());
		IStreamFactory factory = new CipherNameTables.SpanActionPayload(provider, streamSource);
		Channel = CipherNameTables.kfr(parser, factory);
	}
}
