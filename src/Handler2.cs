using System.Collections.Generic;

public abstract class Handler2
{
	private ushort code;

	private byte kind;

	private string name;

	/// <summary>
	/// NaN means unset. Test it with double.IsNaN, since NaN never equals itself.
	/// </summary>
	internal double threshold = double.NaN;

	public SortedDictionary<byte, ItemList3> channels = new SortedDictionary<byte, ItemList3>();

	internal ChannelBuffer buffer = new ChannelBuffer();
}
