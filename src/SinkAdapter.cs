/*
 * Wraps a sink source in a sink base that implements IDigest2.
 */
using System.IO.Compression;

internal sealed class SinkAdapter : SinkBase, IDigest2
{
	private readonly SinkSource source;
	internal SinkAdapter(SinkSource source)
	{
		this.source = source;
	}
}
