using Org.BouncyCastle.Math;

internal abstract class CurveConstants
{
	/// <summary>
	/// Shared values for one and two. IntegerValue compares by number, so equal copies also match.
	/// </summary>
	internal static readonly ValueBase Parameter1 = new IntegerValue(BigInteger.One);

	internal static readonly ValueBase Parameter2 = new IntegerValue(BigInteger.Two);

	/// <summary>
	/// The prime field of the given characteristic; below two there is no field.
	/// </summary>
	internal static ValueBase GetPrimeField(BigInteger characteristic)
	{
		if (characteristic.SignValue <= 0 || characteristic.BitLength < 2)
		{
			throw new System.ArgumentException("Must be >= 2", nameof(characteristic));
		}
		return new IntegerValue(characteristic);
	}
}
