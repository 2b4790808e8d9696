// The OpenPGP packet tags are the package's own enumeration.
global using PacketTag = Org.BouncyCastle.Bcpg.PacketTag;
