/// <summary>
/// A signature as a key ring holds it: the signature packet and the trust packet that followed it
/// (null when none did).
/// </summary>
internal sealed class ItemValue
{
    private readonly PublicKeyPacket signaturePacket;

    private readonly ByteBuffer2 trustPacket;

    internal ItemValue(PublicKeyPacket signaturePacket, ByteBuffer2 trustPacket)
    {
        this.signaturePacket = signaturePacket;
        this.trustPacket = trustPacket;
    }
}
