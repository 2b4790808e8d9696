// The AEAD algorithm tags are the package's own enumeration.
global using CipherParameters2 = Org.BouncyCastle.Bcpg.AeadAlgorithmTag;
