/// <summary>
/// Each instance clones the static bbrs table, so writes to table stay within that instance.
/// </summary>
internal sealed class HashState2 : CharacteristicInfo, IDigest
{
	private HashBuffer buffer;

	private uint count;

	private uint position;

	private int[] table = (int[])bbrs.Clone();

	internal HashState2(int parent)
		: base(parent)
	{
	}

	internal HashState2()
	{
	}
}
