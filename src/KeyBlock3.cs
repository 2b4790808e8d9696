/*
 * Pairs a secret-key packet with its public block. The second constructor encodes the private key
 * material for the block's algorithm and appends a checksum. Depending on the chosen algorithm it
 * then stores the result either as is or encrypted with a passphrase. It produces a master-key
 * packet or a subkey packet as isMasterKey selects.
 */
using System;
using System.IO;

internal sealed partial class KeyBlock3
    : IItem
{
    private readonly SecretKeyPacket secretPacket;
    private readonly SubkeyBlock publicBlock;

    /// <summary>
    /// Takes an existing packet and block as given, with no checks.
    /// </summary>
    internal KeyBlock3(SecretKeyPacket secretPacket, SubkeyBlock publicBlock)
    {
        this.secretPacket = secretPacket;
        this.publicBlock = publicBlock;
    }

    /// <summary>
    /// The public block's algorithm decides how keyEnvelope.Key is cast and encoded, so the two
    /// must match.
    /// </summary>
    internal KeyBlock3(
        KeyEnvelope keyEnvelope,
        SubkeyBlock publicBlock,
        SymmetricAlgorithm2 encAlgorithm,
        byte[] passphrase,
        bool clearPassphrase,
        bool useSha1,
        KeyBuffer keyBuffer,
        bool isMasterKey)
    {
        this.publicBlock = publicBlock;

        EncoderBase encoder;
        // Each case casts the key to its expected type. A key of another type throws
        // InvalidCastException here, before the try block, so that exception is not wrapped.
        switch (publicBlock.GetAlgorithm())
        {
            case KeyAlgorithm.RsaGeneral:
            case KeyAlgorithm.RsaEncrypt:
            case KeyAlgorithm.RsaSign:
            {
                RsaPublicKey rsaKey = (RsaPublicKey)keyEnvelope.Key;
                // RSA key material is encoded from three values: exponent, prime P and prime Q.
                encoder = new ModularPair(rsaKey.GetExponent(), rsaKey.GetPrimeP(), rsaKey.GetPrimeQ());
                break;
            }
            case KeyAlgorithm.Dsa:
                encoder = new BigNumberHolder(((IntegerKey)keyEnvelope.Key).GetX());
                break;
            case KeyAlgorithm.ECDH:
            {
                // An ECDH key may be an EC key with a scalar D. Otherwise it is taken as a DH key
                // whose encoded bytes are read as a positive big-endian integer.
                RequestContext ecKey = keyEnvelope.Key as RequestContext;
                if (ecKey != null)
                {
                    encoder = new ScalarKeyHolder(ecKey.GetD());
                }
                else
                {
                    DhPublicKey dhKey = (DhPublicKey)keyEnvelope.Key;
                    encoder = new ScalarKeyHolder(new Org.BouncyCastle.Math.BigInteger(1, dhKey.GetEncoded(), false));
                }
                break;
            }
            case KeyAlgorithm.ECDsa:
                encoder = new ScalarKeyHolder(((RequestContext)keyEnvelope.Key).GetD());
                break;
            case KeyAlgorithm.EdDsa:
            {
                // EdDSA accepts two key shapes, an EdPublicKey or a raw FixedLengthBuffer. In
                // both, the bytes become a positive integer.
                EdPublicKey edKey = keyEnvelope.Key as EdPublicKey;
                if (edKey != null)
                {
                    encoder = new ScalarKeyWrapper(new Org.BouncyCastle.Math.BigInteger(1, edKey.GetEncoded()));
                    break;
                }
                FixedLengthBuffer rawKey = keyEnvelope.Key as FixedLengthBuffer;
                if (rawKey != null)
                {
                    encoder = new ScalarKeyWrapper(new Org.BouncyCastle.Math.BigInteger(1, rawKey.GetBytes()));
                    break;
                }
                // Any other EdDSA key type is rejected with IndexException.
                throw new IndexException("unsupported EdDSA key type");
            }
            case KeyAlgorithm.ElGamalEncrypt:
            case KeyAlgorithm.ElGamalGeneral:
                encoder = new ScalarHolder(((ElGamalKey)keyEnvelope.Key).GetX());
                break;
            default:
                // Algorithms not listed above are rejected before any encoding starts.
                throw new IndexException("unknown key algorithm");
        }

        try
        {
            MemoryStream buffer = new MemoryStream();
            CompressionStream output = new CompressionStream(buffer);
            // The encoder writes into an in-memory buffer; its bytes become the plaintext key
            // data.
            encoder.Encode(output);
            byte[] keyData = buffer.ToArray();
            // The checksum over all encoded bytes is appended after them. useSha1 chooses the
            // checksum kind and also the s2k usage value below.
            byte[] checksum = ComputeChecksum(useSha1, keyData, keyData.Length);
            keyData = ArrayHelper.Concatenate(keyData, checksum);

            // With the Null algorithm the key data is stored unencrypted, with no s2k or IV.
            if (encAlgorithm == SymmetricAlgorithm2.Null)
            {
                if (isMasterKey)
                    secretPacket = new SecretKeyPacket(this.publicBlock.PublicPacket, encAlgorithm, null, null, keyData);
                else
                    secretPacket = new SecretSubkeyPacket(this.publicBlock.PublicPacket, encAlgorithm, null, null, keyData);
            }
            else
            {
                BufferedReaderBase s2k;
                byte[] iv;
                byte[] encrypted;
                // Blocks of version 4 or later use the overload that takes BufferSource.Sha1;
                // older blocks use the one without it.
                if (this.publicBlock.Version >= 4)
                    encrypted = EncryptKeyData(keyData, encAlgorithm, BufferSource.Sha1, passphrase, clearPassphrase, keyBuffer, out s2k, out iv);
                else
                    encrypted = EncryptKeyData(keyData, encAlgorithm, passphrase, clearPassphrase, keyBuffer, out s2k, out iv);

                // 254 marks a SHA-1 checksum and 255 the other kind, so this must agree with the
                // ComputeChecksum choice above.
                int s2kUsage = useSha1 ? 254 : 255;
                if (isMasterKey)
                    secretPacket = new SecretKeyPacket(this.publicBlock.PublicPacket, encAlgorithm, s2kUsage, s2k, iv, encrypted);
                else
                    secretPacket = new SecretSubkeyPacket(this.publicBlock.PublicPacket, encAlgorithm, s2kUsage, s2k, iv, encrypted);
            }
        }
        catch (IndexException)
        {
            // Rethrows IndexException as it is, so it is not wrapped a second time by the handler
            // below.
            throw;
        }
        catch (Exception e)
        {
            // Any other failure during encoding or encryption is wrapped as IndexException, with
            // the cause kept.
            throw new IndexException("Exception encrypting key", e);
        }
    }
}
