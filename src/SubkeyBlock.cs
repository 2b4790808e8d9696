using System.Collections.Generic;

/// <summary>
/// An OpenPGP public key as a key ring holds it: its public key packet, its trust packet, and
/// either its own signatures with its user ids (a primary key) or its binding signatures (a
/// subkey).
/// </summary>
internal sealed class SubkeyBlock
{
    private readonly KeyOwner publicPacket;

    private readonly ByteBuffer2 trustPacket;

    private readonly IList<ItemValue> keySignatures;

    private readonly IList<UserIdPacket> ids;

    private readonly IList<ByteBuffer2> idTrusts;

    private readonly IList<IList<ItemValue>> idSignatures;

    private readonly IList<ItemValue> subkeySignatures;

    /// <summary>
    /// A subkey with its binding signatures.
    /// </summary>
    internal SubkeyBlock(KeyOwner publicPacket, ByteBuffer2 trustPacket, IList<ItemValue> subkeySignatures)
    {
        this.publicPacket = publicPacket;
        this.trustPacket = trustPacket;
        this.subkeySignatures = subkeySignatures;
    }

    /// <summary>
    /// A primary key with its own signatures and its user ids, their trust packets and signatures.
    /// </summary>
    internal SubkeyBlock(KeyOwner publicPacket, ByteBuffer2 trustPacket, IList<ItemValue> keySignatures, IList<UserIdPacket> ids, IList<ByteBuffer2> idTrusts, IList<IList<ItemValue>> idSignatures)
    {
        this.publicPacket = publicPacket;
        this.trustPacket = trustPacket;
        this.keySignatures = keySignatures;
        this.ids = ids;
        this.idTrusts = idTrusts;
        this.idSignatures = idSignatures;
    }
}
