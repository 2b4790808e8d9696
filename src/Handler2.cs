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

	protected void Write(ushort code)
	{
		this.code = code;
	}

	protected void Write(byte kind)
	{
		this.kind = kind;
	}

	protected void Write(string name)
	{
		this.name = name;
	}

	protected void ajwc(ushort code) => Write(code);

	protected void ajwc(byte kind) => Write(kind);

	protected void ajwc(string name) => Write(name);

	/// <summary>
	/// Whether count elements of size bytes still fit: into the room left in the lists there are
	/// and in the lists that may still be opened (the first holds first bytes, each further one
	/// second bytes, up to maxCount lists). A part of step bytes must fit into one list.
	/// </summary>
	protected bool Reserve(MeasurementInfo measurement, byte size, byte step, int count, byte first, byte second, ushort offset, int minCount, int maxCount)
	{
		if (size == 0 || step == 0 || step > System.Math.Max(first, second))
		{
			return false;
		}
		long room = 0;
		foreach (ItemList3 list in channels.Values)
		{
			int used = 0;
			foreach (SampleReading reading in list)
			{
				used += reading.Width;
			}
			room += list.length - used;
		}
		for (int index = channels.Count; index < maxCount; index++)
		{
			room += index == 0 ? first : second;
		}
		return room >= (long)size * count;
	}

	/// <summary>
	/// The list after the one given (the first list for null). Past the last list a new one is
	/// opened, numbered on from offset, while fewer than maxCount lists are open; else null.
	/// </summary>
	protected ItemList3 Reserve(ItemList3 list, byte first, byte second, ushort offset, int minCount, int maxCount, bool split)
	{
		bool passed = list == null;
		foreach (ItemList3 candidate in channels.Values)
		{
			if (passed)
			{
				return candidate;
			}
			passed = candidate == list;
		}
		if (channels.Count >= maxCount)
		{
			return null;
		}
		byte number = (byte)channels.Count;
		ItemList3 created = new ItemList3(number, offset + number, number == 0 ? first : second);
		channels.Add(number, created);
		return created;
	}

	protected bool nua(MeasurementInfo measurement, int size, byte step, int count, byte limit, byte first, byte second)
	{
		return Reserve(measurement, (byte)size, step, count, first, second, 0, 0, limit);
	}

	protected ItemList3 nua(ItemList3 list, byte mode, byte limit, byte length)
	{
		return Reserve(list, length, length, 0, 0, limit, false);
	}
}
