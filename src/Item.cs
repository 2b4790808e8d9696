using System.Collections.Generic;
using System.IO;
using App.Charting;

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

    /// <summary>
    /// The next packet, which must be a public key (or public subkey) packet.
    /// </summary>
    private static KeyOwner ReadKey(PacketReader reader)
    {
        ConfigEntry packet = reader.xpp();
        if (!(packet is KeyOwner key))
        {
            throw new IOException("unexpected packet in stream: " + packet);
        }
        return key;
    }

    /// <summary>
    /// A subkey: its key packet, optional trust packet and binding signatures.
    /// </summary>
    private static SubkeyBlock ReadSubkey(PacketReader reader)
    {
        KeyOwner key = ReadKey(reader);
        ByteBuffer2 trust = PacketBase2.joo(reader);
        IList<ItemValue> signatures = PacketBase2.bjpa(reader);
        return new SubkeyBlock(key, trust, signatures);
    }
}
