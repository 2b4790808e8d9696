/// <summary>
/// A table of codes with offsets and shift, mask and width values, set once per instance; three
/// shared instances and two shared short arrays are declared statically.
/// </summary>
internal sealed class LookupTable
{
	internal static readonly short[] SmallTable;

	internal static readonly short[] LargeTable;

	internal static readonly LookupTable Small;

	internal static readonly LookupTable Medium;

	internal static readonly LookupTable Large;

	internal short[] Codes;

	internal int[] Offsets;

	internal int Shift;

	internal int Mask;

	internal int Width;

	internal LookupTable(short[] codes, int[] offsets, int shift, int mask, int width)
	{
		Codes = codes;
		Offsets = offsets;
		Shift = shift;
		Mask = mask;
		Width = width;
	}
}
