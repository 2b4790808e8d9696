// Extendable-output digest of the crypto code: the package's IXof.
global using IDigest3 = Org.BouncyCastle.Crypto.IXof;
