/// <summary>
/// Holds one-pass signature packet fields. They are either read in order from a PacketReader
/// (version, signature type, hash and key algorithm octets, a 64-bit key ID, then the nested octet)
/// or built with version 3. When built, nested is stored inverted: isNested true gives 0 and false
/// gives 1.
/// </summary>
internal sealed class OnePassSignaturePacket : AttributeBase
{
	private readonly int version;

	private readonly int signatureType;

	private readonly BufferSource hashAlgorithm;

	private readonly KeyAlgorithm keyAlgorithm;

	private readonly ulong keyId;

	private readonly int nested;

	internal OnePassSignaturePacket(PacketReader reader, bool flag)
		: base(PacketTag.OnePassSignature, flag)
	{
		version = reader.ReadOctet();
		signatureType = reader.ReadOctet();
		hashAlgorithm = (BufferSource)reader.ReadOctet();
		keyAlgorithm = (KeyAlgorithm)reader.ReadOctet();
		keyId = StreamHelper.ReadUInt64(reader);
		nested = reader.ReadOctet();
	}

	public OnePassSignaturePacket(int signatureType, BufferSource hashAlgorithm, KeyAlgorithm keyAlgorithm, long keyId, bool isNested)
		: base(PacketTag.OnePassSignature)
	{
		version = 3;
		this.signatureType = signatureType;
		this.hashAlgorithm = hashAlgorithm;
		this.keyAlgorithm = keyAlgorithm;
		this.keyId = (ulong)keyId;
		nested = ((!isNested) ? 1 : 0);
	}
}
