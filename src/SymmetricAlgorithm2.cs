// The OpenPGP symmetric-key algorithm tags are the package's own enumeration.
global using SymmetricAlgorithm2 = Org.BouncyCastle.Bcpg.SymmetricKeyAlgorithmTag;
