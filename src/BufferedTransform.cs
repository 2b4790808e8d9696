// Buffered block or stream cipher of the crypto streams: the package's IBufferedCipher.
global using BufferedTransform = Org.BouncyCastle.Crypto.IBufferedCipher;
