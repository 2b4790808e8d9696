/*
 * Wraps a KeyInfo with its own copy of the span's bytes.
 */
using System;

internal sealed class SpanBackedWrapper : KeyInfo
{
	private readonly KeyInfo inner;

	private readonly byte[] data;

	public SpanBackedWrapper(KeyInfo inner, ReadOnlySpan<byte> data)
	{
		this.inner = inner;
		this.data = data.ToArray();
	}
}
