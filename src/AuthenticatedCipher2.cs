using System.Collections.Generic;

internal sealed partial class AuthenticatedCipher2 : BlockCipherBase, IAuthCipher
{
    private readonly TableCipherBase cipher;
    private readonly BlockBase random;
    internal readonly byte[] Nonce;
    internal readonly byte[] Tag;
    private readonly AuthenticatedCipher2.CipherState firstState;
    private readonly AuthenticatedCipher2.CipherState secondState;
    private AuthenticatedCipher2.BlockState firstBlock;
    private AuthenticatedCipher2.BlockState secondBlock;
    private bool initialised;
    private byte[] lastKey;
    private byte[] lastNonce;
    private int bufferOffset;
    [System.Obsolete("Will be removed")]
    public AuthenticatedCipher2(TableCipherBase cipher, BlockBase random)
    {
        Nonce = new byte[BlockSize];
        Tag = new byte[BlockSize];
        // The wrapped cipher must use the same 16-byte block, because Nonce, Tag and the state
        // buffers are all sized from BlockSize.
        if (cipher.GetBlockSize() != BlockSize)
        {
            throw new System.ArgumentException(StringTable.Get(2071046459) + BlockSize + StringTable.Get(2071175793));
        }
        // A null random source is replaced with a new one, so the field is never null.
        if (random == null)
        {
            random = SecureRandomFactory.Create();
        }
        this.cipher = cipher;
        this.random = random;
        firstState = new CipherState(this);
        secondState = new CipherState(this);
    }
    /// <summary>
    /// Static readonly fields are initialised in declaration order. BlockSize must stay above
    /// HalfBlockSize and MaxLength, which read it; moved below them, they would see 0.
    /// </summary>
    private static readonly int BlockSize = 16;
    private static readonly int HalfBlockSize = BlockSize >> 1;
    private static readonly int NonceSize = 12;
    private static readonly int MaxLength = 2147483639 - BlockSize;
    private static readonly byte HighBit = 128;
    private static readonly byte ReductionConstant = 225;
    private static readonly int PhaseOne = 1;
    private static readonly int PhaseTwo = 2;
    private sealed class CipherState
    {
        private readonly byte[] buffer = new byte[AuthenticatedCipher2.BlockSize];
        private readonly byte[] single = new byte[1];
        private int offset;
        private ulong length;
        private readonly AuthenticatedCipher2 owner;
        internal CipherState(AuthenticatedCipher2 owner)
        {
            this.owner = owner;
        }
    }
}
