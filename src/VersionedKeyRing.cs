using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class VersionedKeyRing : AdapterBase
{
    private readonly NumberWrapper version;
    private readonly DataSource2 V;
    private readonly DataSource2 W;
    private readonly KeyPairHolder2 Curve;
    public VersionedKeyRing(int version, byte[] v, byte[] w, KeyPairHolder2 curve)
    {
        // The version is kept wrapped; Version unwraps it on every read.
        this.version = NumberWrapper.zvd(version);
        this.V = DefaultProvider.nzj(v);
        this.W = DefaultProvider.nzj(w);
        this.Curve = curve;
    }

    public int Version => version.zve();
}
