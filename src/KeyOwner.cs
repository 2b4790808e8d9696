using System.Collections.Generic;
using System.IO;

/// <summary>
/// An OpenPGP public key packet: version, creation time, algorithm and the public key material.
/// </summary>
internal class KeyOwner : AttributeBase
{
	public const byte FormatA = 5;

	public const byte FormatB = 6;

	/// <summary>
	/// The largest key material length accepted.
	/// </summary>
	public const long MaxLength = int.MaxValue;

	public const long oue = MaxLength;

	private readonly byte version;

	private readonly long creationTime;

	private readonly int validDays;

	private readonly KeyAlgorithm algorithm;

	private readonly List<object> keyParts = new List<object>();

	internal KeyOwner(PacketReader reader, bool newFormat)
		: this(PacketTag.PublicKey, reader, newFormat)
	{
	}

	protected KeyOwner(PacketTag tag, PacketReader reader, bool newFormat)
		: base(tag, newFormat)
	{
		version = reader.ReadRequiredByte();
		creationTime = ReadUInt32(reader);
		if (version <= 3)
		{
			validDays = (reader.ReadRequiredByte() << 8) | reader.ReadRequiredByte();
		}
		algorithm = (KeyAlgorithm)reader.ReadRequiredByte();
		if (version == FormatA || version == FormatB)
		{
			// These versions state the length of the key material, which is kept as it stands.
			byte[] material = new byte[ReadUInt32(reader)];
			reader.ReadFully(material);
			keyParts.Add(material);
			return;
		}
		switch (algorithm)
		{
			case KeyAlgorithm.RsaGeneral:
			case KeyAlgorithm.RsaEncrypt:
			case KeyAlgorithm.RsaSign:
				ReadIntegers(reader, 2);
				break;
			case KeyAlgorithm.Dsa:
				ReadIntegers(reader, 4);
				break;
			case KeyAlgorithm.ElGamalEncrypt:
			case KeyAlgorithm.ElGamalGeneral:
				ReadIntegers(reader, 3);
				break;
			case KeyAlgorithm.ECDH:
				keyParts.Add(ReadPrefixed(reader));
				ReadIntegers(reader, 1);
				keyParts.Add(ReadPrefixed(reader));
				break;
			case KeyAlgorithm.ECDsa:
			case KeyAlgorithm.EdDsa_Legacy:
				keyParts.Add(ReadPrefixed(reader));
				ReadIntegers(reader, 1);
				break;
			case KeyAlgorithm.X25519:
			case KeyAlgorithm.Ed25519:
				keyParts.Add(ReadFixed(reader, 32));
				break;
			case KeyAlgorithm.X448:
				keyParts.Add(ReadFixed(reader, 56));
				break;
			case KeyAlgorithm.Ed448:
				keyParts.Add(ReadFixed(reader, 57));
				break;
			default:
				throw new IOException(algorithm.ToString());
		}
	}

	public byte GetVersion()
	{
		return version;
	}

	public KeyAlgorithm Algorithm => algorithm;

	public long CreationTime => creationTime * 1000L;

	public int ValidDays => validDays;

	private void ReadIntegers(PacketReader reader, int count)
	{
		for (int i = 0; i < count; i++)
		{
			keyParts.Add(new NonNegativeInteger(reader));
		}
	}

	private static byte[] ReadPrefixed(PacketReader reader)
	{
		return ReadFixed(reader, reader.ReadRequiredByte());
	}

	private static byte[] ReadFixed(PacketReader reader, int length)
	{
		byte[] data = new byte[length];
		reader.ReadFully(data);
		return data;
	}

	private static long ReadUInt32(PacketReader reader)
	{
		return ((long)reader.ReadRequiredByte() << 24) | ((long)reader.ReadRequiredByte() << 16) | ((long)reader.ReadRequiredByte() << 8) | reader.ReadRequiredByte();
	}
}
