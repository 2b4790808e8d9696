/*
 * Sets up a block cipher paired with a digest and chooses the trailer value. The trailer is 188
 * when it is implicit; otherwise NameIndexTable supplies the value for the digest.
 */
using System;

internal sealed class FramedCipher : IInitializable, ICipher
{
    private IByteStream digest;
    private BlockCipherTransform transform;
    private int trailer;
    private int digestSize;
    private byte[] block;
    private byte[] message;
    private int messageLength;
    private bool fullMessage;
    private byte[] recoveredMessage;
    private byte[] preSignature;
    private byte[] preBlock;

    public FramedCipher(BlockCipherTransform transform, IByteStream digest, bool implicitTrailer)
    {
        this.transform = transform;
        this.digest = digest;

        if (implicitTrailer)
        {
            // The implicit case returns early and skips the digest support check.
            trailer = 188;
            return;
        }

        // An unsupported digest is rejected with ArgumentException before any trailer is looked
        // up.
        if (NameIndexTable.IsUnsupported(digest))
            throw new ArgumentException(StringTable.Get(2071060558), StringTable.Get(2071060765));

        trailer = NameIndexTable.GetTrailer(digest);
    }
}
