using System.IO;
using Org.BouncyCastle.Math;

/// <summary>
/// An OpenPGP elliptic-curve public key: the curve's object identifier and the encoded point as a
/// multiprecision integer.
/// </summary>
internal abstract class BigIntegerBase : EncoderBase
{
	private readonly DataNode oid;

	private readonly BigInteger point;

	/// <summary>
	/// Reads the identifier (a length byte, then the DER contents) and the point.
	/// </summary>
	protected BigIntegerBase(PacketReader reader)
	{
		int length = reader.ReadRequiredByte();
		if (length == 0 || length == 0xFF || length > 127)
		{
			throw new IOException();
		}
		byte[] contents = new byte[length];
		reader.ReadFully(contents);
		oid = DataNode.GetInstance(contents);
		point = ReadValue(reader, false);
	}

	protected BigIntegerBase(DataNode oid, FingerprintSource point)
		: this(oid, new BigInteger(1, point.Encode(false)))
	{
	}

	protected BigIntegerBase(DataNode oid, BigInteger point)
	{
		this.oid = oid;
		this.point = point;
	}

	public DataNode CurveOid => oid;

	public BigInteger EncodedPoint => point;

	/// <summary>
	/// The identifier's DER contents after a length byte, then the point.
	/// </summary>
	internal override void Encode(Stream output)
	{
		byte[] encoded = oid.GetDerEncoded();
		output.Write(encoded, 1, encoded.Length - 1);
		WriteValue(output, point);
	}
}
