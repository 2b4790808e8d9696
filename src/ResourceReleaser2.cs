using System;
using System.IO;

internal sealed class ResourceReleaser2 : DecompressionStream
{
	public ResourceReleaser2(Stream stream, DeflateOptions options)
		: base(stream, options)
	{
	}

	public ResourceReleaser2(Stream stream, int bits, bool noHeader)
		: base(stream, bits, noHeader)
	{
	}

	protected override void Dispose(bool disposing)
	{
		DisposeCore(disposing);
	}
}
