/// <summary>
/// Parses a key ring from a packet stream. The stream holds one leading secret key with its trust,
/// signatures and user IDs, followed by any number of secret or public subkeys. The leading key and
/// each secret subkey become a KeyBlock3 in keys, while public subkeys become SubkeyBlock entries
/// in publicSubkeys. Experimental2 packets that directly follow a secret key or secret subkey are
/// read and discarded. The private constructor adopts both lists as given.
/// </summary>
internal sealed class PgpKeyRing : PacketBase2
{
    private readonly System.Collections.Generic.IList<KeyBlock3> keys;

    private readonly System.Collections.Generic.IList<SubkeyBlock> publicSubkeys;

    private PgpKeyRing(System.Collections.Generic.IList<KeyBlock3> keys, System.Collections.Generic.IList<SubkeyBlock> subKeys)
    {
        this.keys = keys;
        this.publicSubkeys = subKeys;
    }

    public PgpKeyRing(System.IO.Stream inputStream)
    {
        this.keys = new System.Collections.Generic.List<KeyBlock3>();
        this.publicSubkeys = new System.Collections.Generic.List<SubkeyBlock>();
        PacketReader reader = PacketReader.xpi(inputStream);
        PacketTag tag = reader.xpq();
        // Only a SecretKey or SecretSubkey tag may start the ring; any other tag throws
        // IOException, with the tag's numeric value appended to the message in the format string
        // taken from vqk.
        if (tag != PacketTag.SecretKey)
        {
            if (tag != PacketTag.SecretSubkey)
            {
                string message = StringTable.vqk(2071127010);
                int tagValue = (int)tag;
                throw new System.IO.IOException(message + tagValue.ToString(StringTable.vqk(2071170417)));
            }
        }
        SecretKeyPacket secretKey = (SecretKeyPacket)reader.xpp();
        while (reader.xpo() == PacketTag.Experimental2)
        {
            reader.xpp();
        }
        ByteBuffer2 trust = PacketBase2.joo(reader);
        System.Collections.Generic.IList<ItemValue> signatures = PacketBase2.bjpa(reader);
        System.Collections.Generic.IList<UserIdPacket> userIds;
        System.Collections.Generic.IList<ByteBuffer2> userTrusts;
        System.Collections.Generic.IList<System.Collections.Generic.IList<ItemValue>> userSignatures;
        PacketBase2.joo(reader, out userIds, out userTrusts, out userSignatures);
        this.keys.Add(new KeyBlock3(secretKey, new SubkeyBlock(secretKey.bllr(), trust, signatures, userIds, userTrusts, userSignatures)));
        // Subkeys are read while the next tag is a secret or a public subkey; a secret subkey gets
        // only trust and signatures, with no user IDs.
        while (reader.xpo() == PacketTag.SecretSubkey || reader.xpo() == PacketTag.PublicSubkey)
        {
            if (reader.xpo() == PacketTag.SecretSubkey)
            {
                SecretSubkeyPacket secretSubkey = (SecretSubkeyPacket)reader.xpp();
                while (reader.xpo() == PacketTag.Experimental2)
                {
                    reader.xpp();
                }
                ByteBuffer2 subkeyTrust = PacketBase2.joo(reader);
                System.Collections.Generic.IList<ItemValue> subkeySignatures = PacketBase2.bjpa(reader);
                this.keys.Add(new KeyBlock3(secretSubkey, new SubkeyBlock(secretSubkey.bllr(), subkeyTrust, subkeySignatures)));
            }
            else
            {
                // Public subkeys skip the Experimental2 loop and go to publicSubkeys as a bare
                // SubkeyBlock, with no secret packet.
                PublicSubkeyPacket publicSubkey = (PublicSubkeyPacket)reader.xpp();
                ByteBuffer2 publicTrust = PacketBase2.joo(reader);
                System.Collections.Generic.IList<ItemValue> publicSignatures = PacketBase2.bjpa(reader);
                this.publicSubkeys.Add(new SubkeyBlock(publicSubkey, publicTrust, publicSignatures));
            }
        }
    }
}
