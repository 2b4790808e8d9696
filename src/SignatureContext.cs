/*
 * Holds the state for computing a signature with a key algorithm and hash kind; the digest for the
 * hash kind is created at construction.
 */
using System;

internal sealed class SignatureContext
{
    private readonly KeyAlgorithm algorithm;
    private readonly BufferSource hashKind;
    private KeyEnvelope envelope;
    private ICipher cipher;
    private IByteStream digest;
    private int state;
    private byte pending;

    public SignatureContext(KeyAlgorithm algorithm, BufferSource hashKind)
    {
        // EdDsa is refused with ArgumentException; every other algorithm is accepted as given.
        if (algorithm == KeyAlgorithm.EdDsa)
        {
            throw new ArgumentException(StringTable.Get(2071129416), StringTable.Get(2071129441));
        }

        this.algorithm = algorithm;
        this.hashKind = hashKind;
        digest = DigestRegistry.CreateDigest(hashKind);
    }
}
