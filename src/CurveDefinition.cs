using System;

/// <summary>
/// Holds the values, prime, order and bit length of a curve definition.
/// </summary>
internal sealed partial class CurveDefinition
{
	protected readonly Org.BouncyCastle.Math.BigInteger firstX;
	protected readonly Org.BouncyCastle.Math.BigInteger secondX;

	protected readonly Org.BouncyCastle.Math.BigInteger firstY;
	protected readonly Org.BouncyCastle.Math.BigInteger secondY;
	protected readonly Org.BouncyCastle.Math.BigInteger prime;
	protected readonly Org.BouncyCastle.Math.BigInteger order;
	protected readonly int bitLength;

	/// <summary>
	/// ValidateValues runs on both arrays before any field is set, so a rejected array leaves
	/// nothing half-built. Only indexes 0 and 1 of each array are read.
	/// </summary>
	public CurveDefinition(
		Org.BouncyCastle.Math.BigInteger[] publicValues,
		Org.BouncyCastle.Math.BigInteger[] privateValues,
		Org.BouncyCastle.Math.BigInteger   triangle,
		Org.BouncyCastle.Math.BigInteger   t1,
		int                    bitStrength)
		: base()
	{
		ValidateValues(publicValues, "publicValues");
		ValidateValues(privateValues, "privateValues");

		firstX = publicValues[0];
		secondX = publicValues[1];

		firstY = privateValues[0];
		secondY = privateValues[1];
		prime = triangle;
		order = t1;
		// bitStrength is stored unchecked, and Bits returns it unchanged.
		bitLength = bitStrength;
	}

    /// <summary>
    /// The number of bits for a strength value.
    /// </summary>
    public int Bits
    {
		get
		{
			CurveDefinition self = this;

			return self.bitLength;
		}
    }

	/// <summary>
	/// Each vector must hold exactly two values, neither of them null.
	/// </summary>
	private static void ValidateValues(Org.BouncyCastle.Math.BigInteger[] values, string name)
	{
		if (values == null || values.Length != 2 || values[0] == null || values[1] == null)
		{
			throw new ArgumentException("Must consist of exactly 2 (non-null) values", name);
		}
	}
}
