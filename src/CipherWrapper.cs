/*
 * Holds a BlendPipeline that may not be null; the constructor throws ArgumentNullException
 * otherwise.
 */
using System;

internal sealed class CipherWrapper : VersionBase
{
	internal readonly BlendPipeline inner;

	public CipherWrapper(BlendPipeline inner)
	{
		this.inner = inner ?? throw new ArgumentNullException(StringTable.Get(2071055195));
	}
}
