/// <summary>
/// Holds a private clone of a required key, so later writes to the caller's array do not reach it.
/// It also holds a digest taken from PrecomputedTables.afdc.
/// </summary>
internal sealed class SecureBuffer2 : ICipher
{
    private readonly byte[] key;
    private readonly IDigest3 digest = PrecomputedTables.afdc();
    private bool initialized;
    private FixedLengthBuffer buffer;
    private SecretKeyHolder secret;

    public SecureBuffer2(byte[] key)
    {
        if (key == null)
        {
            throw new System.ArgumentNullException(StringTable.vqk(2071061507));
        }
        this.key = (byte[])key.Clone();
    }
}
