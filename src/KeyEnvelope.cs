/// <summary>
/// Binds key material to an owner and an offset, and throws ArgumentException when key.afog()
/// returns false.
/// </summary>
internal sealed class KeyEnvelope
{
    private readonly ulong offset;

    private readonly KeyOwner owner;

    private readonly KeyMaterial key;

    public KeyEnvelope(long codeTableOffset, KeyOwner block, KeyMaterial key)
    {
        if (!key.afog())
        {
            throw new System.ArgumentException(StringTable.vqk(2071108580), StringTable.vqk(2071108481));
        }
        // In an unchecked context the cast wraps, so a negative offset such as -1 is stored as
        // 18446744073709551615.
        this.offset = (ulong)codeTableOffset;
        this.owner = block;
        this.key = key;
    }

    public KeyMaterial Key
    {
        get
        {
            return this.key;
        }
    }
}
