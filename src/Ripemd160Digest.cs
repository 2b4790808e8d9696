#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class Ripemd160Digest : DigestBase
{
    public Ripemd160Digest()
    {
        this.words = new int[16];
        __nd27dc53fd8f90f0db6269986();
    }

    public Ripemd160Digest(Ripemd160Digest d) : base(d)
    {
        nog(d);
    }

    private int h1;

    private int h2;

    private int h3;

    private int h4;

    private int wordOffset;

    private int[] words = new int[16];

    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.RipeMD160Digest();

    private void nog(Ripemd160Digest d) => CopyState(d);
}
