using Org.BouncyCastle.Math;

internal abstract class CurveConstants
{
	/// <summary>
	/// Shared values for one and two. IntegerValue compares by number, so equal copies also match.
	/// </summary>
	internal static readonly ValueBase Parameter1 = new IntegerValue(BigInteger.One);

	internal static readonly ValueBase Parameter2 = new IntegerValue(BigInteger.Two);
}
