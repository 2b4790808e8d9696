using System;
using Org.BouncyCastle.Math;

internal sealed partial class SignaturePacket : BigIntegerBase
{
	private byte version;

	private BufferSource hashAlgorithm;

	private SymmetricAlgorithm2 keyAlgorithm;

	public SignaturePacket(PacketReader reader)
		: base(reader)
	{
		// The first octet must be 3; any other value throws before more is read.
		if (reader.ReadOctet() != 3)
		{
			throw new PacketFormatException(StringTable.Get(2071105585));
		}
		// Three octets follow in fixed order: version, hash algorithm, key algorithm.
		Span<byte> span = stackalloc byte[3];
		reader.ReadFully(span);
		version = span[0];
		hashAlgorithm = (BufferSource)span[1];
		keyAlgorithm = (SymmetricAlgorithm2)span[2];
		// Every constructor sets all fields first and then calls Prepare before Complete.
		Prepare();
		Complete();
	}

	public SignaturePacket(DataNode node, FingerprintSource fingerprint, BufferSource hashAlgorithm, SymmetricAlgorithm2 keyAlgorithm)
		: base(node, fingerprint)
	{
		// Packets built in code always get version 1; parsed packets keep the value read.
		version = 1;
		this.hashAlgorithm = hashAlgorithm;
		this.keyAlgorithm = keyAlgorithm;
		Prepare();
		Complete();
	}

	public SignaturePacket(DataNode node, BigInteger value, BufferSource hashAlgorithm, SymmetricAlgorithm2 keyAlgorithm)
		: base(node, value)
	{
		version = 1;
		this.hashAlgorithm = hashAlgorithm;
		this.keyAlgorithm = keyAlgorithm;
		Prepare();
		Complete();
	}
}
