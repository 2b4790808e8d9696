using System.Collections.Generic;
using System.IO;
using App.Charting;

internal abstract class KeyBlobBase : KeyMaterial
{
    private readonly ParameterSet parameters;

    internal KeyBlobBase(bool flag, ParameterSet parameters) : base(flag)
    {
        this.parameters = parameters;
    }
}

internal sealed partial class Item : PacketBase2
{
    private readonly IList<SubkeyBlock> subkeys;

    internal Item(IList<SubkeyBlock> subkeys)
    {
        this.subkeys = subkeys;
    }

    public Item(Stream input)
    {
        subkeys = new List<SubkeyBlock>();
        PacketReader reader = PacketReader.xpi(input);
        PacketTag tag = reader.xpq();
        // The first packet must be a public key or public subkey; any other tag throws with its
        // number.
        if (tag != PacketTag.PublicKey && tag != PacketTag.PublicSubkey)
        {
            throw new IOException(StringTable.vqk(2071127574) + ((int)tag).ToString(StringTable.vqk(2071170417)));
        }

        // These reads must follow the packet order in the stream: key, trust, signatures, then
        // user ids with their trust and signatures.
        KeyOwner owner = ReadKey(reader);
        ByteBuffer2 trust = PacketBase2.joo(reader);
        IList<ItemValue> signatures = PacketBase2.bjpa(reader);
        PacketBase2.joo(reader, out IList<UserIdPacket> ids, out IList<ByteBuffer2> idTrusts, out IList<IList<ItemValue>> idSignatures);
        subkeys.Add(new SubkeyBlock(owner, trust, signatures, ids, idTrusts, idSignatures));

        // Collects further subkeys and stops at the first tag that is not PublicSubkey.
        while (reader.xpo() == PacketTag.PublicSubkey)
        {
            subkeys.Add(ReadSubkey(reader));
        }
    }
}

internal sealed class IntegrityProtectedPacket : Cursor
{
    private readonly int version;

    internal IntegrityProtectedPacket(PacketReader reader, bool flag)
        : base(reader, PacketTag.SymmetricEncryptedIntegrityProtected, flag)
    {
        // The version is read immediately after the base consumes the header.
        version = reader.xpn();
    }

    private IntegrityProtectedPacket()
        : base((PacketReader)null, PacketTag.SymmetricEncryptedIntegrityProtected)
    {
        // Built without a reader, so the version is fixed at 1.
        version = 1;
    }

    public int Version => version;
}
