/*
 * A write-only stream that passes every byte written to it on to a digest's Append, so data copied
 * into it feeds the digest; empty writes skip the call.
 */
using System;

internal sealed class WriterAdapter : StreamBase
{
	private readonly IDigest2 digest;
	public WriterAdapter(IDigest2 digest)
	{
		this.digest = digest;
	}
	public override void Write(byte[] buffer, int offset, int count)
	{
		ArrayGuard.Apply(buffer, offset, count);
		if (count > 0)
		{
			digest.Append(buffer, offset, count);
		}
	}
	public override void Write(ReadOnlySpan<byte> buffer)
	{
		if (!buffer.IsEmpty)
		{
			digest.Append(buffer);
		}
	}
	public override void WriteByte(byte value)
	{
		digest.Append(new byte[]
		{
			value
		}, 0, 1);
	}
}
