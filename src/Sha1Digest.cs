#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class Sha1Digest : DigestBase
{
    public Sha1Digest()
    {
        this.words = new int[16];
        __nd27dc53fd8f90f0db6269986();
    }

    public Sha1Digest(Sha1Digest d) : base(d)
    {
        nnp(d);
    }

    private int h1;

    private int h2;

    private int h3;

    private int h4;

    private int wordOffset;

    private int[] words = new int[16];

    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.Sha1Digest();

    private void nnp(Sha1Digest d) => CopyState(d);
}
