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

	/// <summary>
	/// The key derivation hashes with SHA-256 or stronger.
	/// </summary>
	private void Prepare()
	{
		switch (hashAlgorithm)
		{
			case BufferSource.Sha256:
			case BufferSource.Sha384:
			case BufferSource.Sha512:
				break;
			default:
				throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// The key is wrapped with AES-128 or stronger.
	/// </summary>
	private void Complete()
	{
		switch (keyAlgorithm)
		{
			case SymmetricAlgorithm2.Aes128:
			case SymmetricAlgorithm2.Aes192:
			case SymmetricAlgorithm2.Aes256:
				break;
			default:
				throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// The base key, then the KDF parameters: their length 3, the version, the hash and the key
	/// algorithm.
	/// </summary>
	internal override void Encode(System.IO.Stream output)
	{
		base.Encode(output);
		output.WriteByte(3);
		output.WriteByte(version);
		output.WriteByte((byte)hashAlgorithm);
		output.WriteByte((byte)keyAlgorithm);
	}
}
