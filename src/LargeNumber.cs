// LargeNumber is the package's arbitrary-precision integer.
global using LargeNumber = Org.BouncyCastle.Math.BigInteger;
