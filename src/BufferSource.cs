// The OpenPGP hash algorithm tags are the package's own enumeration.
global using BufferSource = Org.BouncyCastle.Bcpg.HashAlgorithmTag;
