/*
 * Pairs a subkey block with a key envelope; the first constructor builds the subkey from the
 * public key and time, then the envelope from that subkey's algorithm and key data with the
 * private key.
 */
using System;

internal sealed class SegmentPair
{
    private readonly SubkeyBlock subkey;

    private readonly KeyEnvelope envelope;

    public SegmentPair(KeyAlgorithm algorithm, KeyMaterial publicKey, KeyMaterial privateKey, DateTime time)
    {
        subkey = new SubkeyBlock(algorithm, publicKey, time);
        envelope = new KeyEnvelope(subkey.GetAlgorithm(), subkey.GetKeyData(), privateKey);
    }

    public SegmentPair(SubkeyBlock subkey, KeyEnvelope envelope)
    {
        this.subkey = subkey;
        this.envelope = envelope;
    }
}
