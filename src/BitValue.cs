internal sealed partial class BitValue : NumberWrapper
{
	/// <summary>
	/// Two shared instances, zero and one; the private constructor allows no others.
	/// </summary>
	public static readonly BitValue Zero = new BitValue(0);

	public static readonly BitValue One = new BitValue(1);

	private BitValue(int value)
		: base(value)
	{
	}
}
