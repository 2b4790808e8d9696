using System;
using System.Collections.Generic;

internal sealed class BufferedWrapper : KeyInfo
{
	private readonly KeyInfo inner;

	private readonly byte[] buffer;

	public BufferedWrapper(KeyInfo keyInfo, System.ReadOnlySpan<byte> data)
	{
		inner = keyInfo;
		// The span is copied into an owned array, so later changes to the caller's memory do not
		// affect this instance.
		buffer = data.ToArray();
	}
}
