using System.Collections.Generic;

/// <summary>
/// Base of the OpenPGP key rings, with the readers of the packets that follow a key: its trust
/// packet, its signatures and its user ids.
/// </summary>
internal abstract class PacketBase2 : IItem
{
    /// <summary>
    /// The trust packet that comes next (marker packets skipped), or null when the next packet is
    /// another kind.
    /// </summary>
    internal static ByteBuffer2 joo(PacketReader reader)
    {
        return reader.xpq() == PacketTag.Trust ? (ByteBuffer2)reader.xpp() : null;
    }

    /// <summary>
    /// The signature packets that come next, each with its optional trust packet.
    /// </summary>
    internal static IList<ItemValue> bjpa(PacketReader reader)
    {
        List<ItemValue> signatures = new List<ItemValue>();
        while (reader.xpq() == PacketTag.Signature)
        {
            PublicKeyPacket signaturePacket = (PublicKeyPacket)reader.xpp();
            ByteBuffer2 trustPacket = joo(reader);
            signatures.Add(new ItemValue(signaturePacket, trustPacket));
        }
        return signatures;
    }

    /// <summary>
    /// The user id and user attribute packets that come next, each with its optional trust packet
    /// and its signatures, in three lists of the same length.
    /// </summary>
    internal static void joo(PacketReader reader, out IList<UserIdPacket> ids, out IList<ByteBuffer2> idTrusts, out IList<IList<ItemValue>> idSigs)
    {
        ids = new List<UserIdPacket>();
        idTrusts = new List<ByteBuffer2>();
        idSigs = new List<IList<ItemValue>>();
        for (PacketTag tag = reader.xpq(); tag == PacketTag.UserId || tag == PacketTag.UserAttribute; tag = reader.xpq())
        {
            ids.Add((UserIdPacket)reader.xpp());
            idTrusts.Add(joo(reader));
            idSigs.Add(bjpa(reader));
        }
    }
}
