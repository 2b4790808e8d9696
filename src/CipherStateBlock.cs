/// <summary>
/// Holds a message's state: single-byte codes and counters, a payload, two variable-length blocks
/// and a fixed 32-byte digest buffer.
/// </summary>
internal sealed class CipherStateBlock : MessageBase
{
    private byte typeCode;

    private byte subCode;

    private byte[] payload;

    private byte marker;

    private byte[] firstBlock;

    private readonly byte[] digest = new byte[32];

    private byte[] secondBlock;

    private byte stage;

    private byte step;

    private byte round;

    private byte phase;
}
