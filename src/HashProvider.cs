/*
 * Node provider bound to a required key buffer and an enabled flag; its nested slot type repeats
 * that null check and adds an index.
 */
using System;

internal sealed class HashProvider : INodeProvider
{
	private sealed class ChannelSlot : Definition
	{
		private readonly KeyBuffer keyBuffer;

		private readonly bool enabled;

		private readonly int index;

		internal ChannelSlot(KeyBuffer keyBuffer, bool enabled, int index)
		{
			if (keyBuffer == null)
			{
				throw new ArgumentNullException(StringTable.Get(2071043428));
			}
			this.keyBuffer = keyBuffer;
			this.enabled = enabled;
			this.index = index;
		}
	}

	private readonly KeyBuffer keyBuffer;

	/// <summary>
	/// Fixed at construction, with no way to change it afterward.
	/// </summary>
	private readonly bool enabled;

	public HashProvider(KeyBuffer keyBuffer, bool enabled)
	{
		if (keyBuffer == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071043347));
		}
		this.keyBuffer = keyBuffer;
		this.enabled = enabled;
	}
}
