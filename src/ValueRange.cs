#nullable enable

public sealed partial class ValueRange
{
	internal ValueRange(Bound lower, Bound upper)
	{
		this.lower = lower;
		this.upper = upper;
	}

	public override string ToString()
	{
		// With an upper bound present the text lists three values, otherwise only one.
		if (upper != null)
		{
			return string.Format("P: 0x{0}, G: 0x{1}, Q: 0x{2}", zzd(1d), zzd(1d), zzd(A2LDataType.SignedInt64, zzd(1d)));
		}
		return string.Format("P: 0x{0}", zzd(1d));
	}

	/// <summary>
	/// The hexadecimal digits of a value.
	/// </summary>
	private static string zzd(double value)
	{
		return ((long)value).ToString("X");
	}

	/// <summary>
	/// Pads hexadecimal digits to the width of a data type (two digits a byte).
	/// </summary>
	private static string zzd(A2LDataType type, string digits)
	{
		int width = type switch
		{
			A2LDataType.UBYTE or A2LDataType.SBYTE => 2,
			A2LDataType.UWORD or A2LDataType.SWORD => 4,
			A2LDataType.A_UINT64 or A2LDataType.SignedInt64 or A2LDataType.FLOAT64_IEEE => 16,
			_ => 8,
		};
		return digits.PadLeft(width, '0');
	}

	private Bound lower;

	private Bound upper;
}
