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

	private Bound lower;

	private Bound upper;
}
