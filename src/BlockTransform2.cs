/*
 * Base for block transforms that write into a caller's buffer and return a final block; Dispose
 * does nothing by default.
 */
using System;

internal abstract class BlockTransform2 : IDisposable
{
	public abstract int TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);

	public abstract byte[] TransformFinalBlock(byte[] input, int inputOffset, int inputCount);

	public virtual void Dispose()
	{
	}
}
