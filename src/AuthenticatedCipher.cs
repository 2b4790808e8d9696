/// <summary>
/// Holds the setup for a block-cipher scheme that works with three byte streams, a salt and a
/// trailer byte. The private constructor stores the transform and streams, and caches the sizes of
/// the second and third streams. It keeps a caller-supplied salt or allocates an empty array of
/// saltLength bytes, then sizes workBuffer from those lengths.
/// </summary>
internal sealed class AuthenticatedCipher : ICipher
{
    private readonly IByteStream primaryStream;
    private readonly IByteStream secondaryStream;
    private readonly IByteStream tertiaryStream;
    private readonly BlockCipherTransform transform;
    private KeyBuffer key;
    private int secondarySize;
    private int tertiarySize;
    private int saltLength;
    private bool hasFixedSalt;
    private int position;
    private byte[] salt;
    private byte[] workBuffer;
    private byte[] blockBuffer;
    private byte trailer;

    private AuthenticatedCipher(BlockCipherTransform transform, IByteStream primaryStream, IByteStream secondaryStream, IByteStream tertiaryStream, int saltLength, byte[] salt, byte trailer)
    {
        this.transform = transform;
        this.primaryStream = primaryStream;
        this.secondaryStream = secondaryStream;
        this.tertiaryStream = tertiaryStream;
        secondarySize = secondaryStream.GetSize();
        tertiarySize = tertiaryStream.GetSize();
        this.saltLength = saltLength;
        // A non-null salt stays fixed for the object's lifetime. A null salt sets hasFixedSalt to
        // false and uses a fresh zero-filled array of saltLength bytes.
        hasFixedSalt = salt != null;

        if (hasFixedSalt)
            this.salt = salt;
        else
            this.salt = new byte[saltLength];

        // The buffer holds 8 bytes, then the salt, then secondarySize bytes. For example,
        // saltLength 20 and secondarySize 32 give 8 + 20 + 32 = 60 bytes.
        workBuffer = new byte[8 + saltLength + secondarySize];
        this.trailer = trailer;
    }
}
