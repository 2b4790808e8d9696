using System;

namespace App.Charting
{
	/// <summary>
	/// The drive trains (combustion, electric) a layout group kind applies to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ChannelFlagsAttribute : Attribute
	{
		public ChannelFlagsAttribute(ChannelFlags flags)
		{
			Flags = flags;
		}

		public ChannelFlags Flags { get; }
	}
}
