#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class GroupParameters
{
    public GroupParameters(string curveName, Org.BouncyCastle.Math.BigInteger p, Org.BouncyCastle.Math.BigInteger[] g)
    {
        bsc.sda(curveName, StringTable.vqk(2071071673));
        bsc.sda(p, StringTable.vqk(2071074944));
        bsc.sda(g, StringTable.vqk(2071075000));
        this.curveName = curveName;
        prime = p;
        generators = njo(g);
    }

    private readonly string curveName;

    private readonly Org.BouncyCastle.Math.BigInteger prime;

    private readonly Org.BouncyCastle.Math.BigInteger[] generators;

    /// <summary>A copy of the generators, so later changes to the caller's array do not reach this instance.</summary>
    private static Org.BouncyCastle.Math.BigInteger[] njo(Org.BouncyCastle.Math.BigInteger[] values)
    {
        return (Org.BouncyCastle.Math.BigInteger[])values.Clone();
    }
}
