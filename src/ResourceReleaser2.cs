using System;
using System.IO;

internal sealed class ResourceReleaser2 : DecompressionStream
{
	protected override void Dispose(bool disposing)
	{
		DisposeCore(disposing);
	}
}
