// The OpenPGP public-key algorithm tags are the package's own enumeration.
global using KeyAlgorithm = Org.BouncyCastle.Bcpg.PublicKeyAlgorithmTag;
