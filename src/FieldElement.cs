using System;
using System.IO;
using System.Text;

internal sealed partial class FieldElement : acc
{
	protected internal readonly uint[] Words;

	public static readonly Org.BouncyCastle.Math.BigInteger Modulus = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071150256)));

	public FieldElement(Org.BouncyCastle.Math.BigInteger x)
	{
		// Only values in the range 0 to Modulus - 1 are accepted, so every element starts out
		// reduced.
		if (x == null || x.boka() < 0 || x.CompareTo(Modulus) >= 0)
		{
			throw new ArgumentException(StringTable.vqk(2071067858), StringTable.vqk(2071067884));
		}
		Words = aaj.lzo(x);
	}

	public FieldElement()
	{
		Words = gnb.axlh();
	}

	/// <summary>
	/// The array is taken as given without range checks or copying, so the caller must pass
	/// already-reduced words and must not change them afterwards.
	/// </summary>
	protected internal FieldElement(uint[] x)
	{
		Words = x;
	}

	public override bool Equals(object obj)
	{
		return __n92016c340497730f0752fae0(obj as FieldElement);
	}

	public override int GetHashCode()
	{
		// Only the first four words feed the hash, so elements differing only in later words share
		// a hash code; Equals still tells them apart.
		return Modulus.GetHashCode() ^ ArrayHelper.ubt(Words, 0, 4);
	}

	public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

	protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

	protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new FieldElement(x);
}
