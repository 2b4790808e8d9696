// The signature subpacket types are the package's own enumeration.
global using KeyKind = Org.BouncyCastle.Bcpg.SignatureSubpacketTag;
