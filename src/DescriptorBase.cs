/*
 * Abstract base pairing an owner and a stream factory with a per-instance buffer pool; subclasses
 * turn key info into descriptors.
 */
using System;

internal abstract class DescriptorBase
{
	internal ProviderWrapper Owner;

	internal IStreamFactory Handle;

	private byte[] data;

	internal BufferPool Buffer = new BufferPool();

	public abstract Descriptor CreateDescriptor(KeyInfo info);

	internal DescriptorBase(ProviderWrapper owner, IStreamFactory handle)
	{
		Owner = owner;
		Handle = handle;
	}
}
