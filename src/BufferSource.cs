// Hash algorithm ids of the OpenPGP code: the package's HashAlgorithmTag.
global using BufferSource = Org.BouncyCastle.Bcpg.HashAlgorithmTag;
