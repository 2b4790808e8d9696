using System.Collections.Generic;
using System.IO;
using App.Charting;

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
