/*
 * Sets up a block-cipher keystream generator. The constructor checks the requested security
 * strength against a cap of 256, the engine and key size, and the entropy source, then derives the
 * seed length and passes the nonce and personalization to Instantiate. Reseed and request limits
 * are kept as short and long pairs, next to a derivation key decoded from the string table.
 */
using System;

internal sealed partial class BufferedKeystream : MapResult {

    private readonly Definition entropySource;
    private readonly TableCipherBase engine;
    private readonly int keySizeInBits;
    private readonly int seedLength;
    private readonly int securityStrength;
    private byte[] key;
    private byte[] counterBlock;
    private long reseedCounter;
    private bool isTdea;
    public BufferedKeystream(TableCipherBase engine, int keySizeInBits, int securityStrength, Definition entropySource, byte[] nonce, byte[] personalization) {
        if (securityStrength > 256) {
            throw new System.ArgumentException(StringTable.Get(2071043376));
        }
        // The checks run in order (cap, engine, entropy), so the first one that fails decides
        // which message is thrown.
        if (GetMaxSecurityStrength(engine, keySizeInBits) < securityStrength) {
            throw new System.ArgumentException(StringTable.Get(2071042786));
        }
        // The entropy source must report at least securityStrength.
        if (entropySource.GetEntropySize() < securityStrength) {
            throw new System.ArgumentException(StringTable.Get(2071042642));
        }
        this.entropySource = entropySource;
        this.engine = engine;
        this.keySizeInBits = keySizeInBits;
        this.securityStrength = securityStrength;
        // Key bits plus one cipher block in bits; for example, a 256-bit key with a 16-byte block
        // gives 256 + 16 × 8 = 384.
        seedLength = keySizeInBits + engine.GetBlockSize() * 8;
        isTdea = IsTdea(engine);
        Instantiate(nonce, personalization);
    }
    private static readonly long ShortReseedLimit = 2147483648L;
    private static readonly long LongReseedLimit = 140737488355328L;
    private static readonly int ShortRequestLimit = 4096;
    private static readonly int LongRequestLimit = 262144;
    private static readonly byte[] DerivationKey = ByteCodec.Decode(StringTable.Get(2071042586));
}
