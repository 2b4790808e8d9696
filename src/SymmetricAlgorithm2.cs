// Symmetric algorithm ids of the OpenPGP code: the package's SymmetricKeyAlgorithmTag.
global using SymmetricAlgorithm2 = Org.BouncyCastle.Bcpg.SymmetricKeyAlgorithmTag;
