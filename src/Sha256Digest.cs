#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class Sha256Digest : DigestBase
{
    public Sha256Digest()
    {
        this.nmt();
    }

    public Sha256Digest(Sha256Digest digest) : base(digest)
    {
        this.nmt(digest);
    }

    private uint h1;

    private uint h2;

    private uint h3;

    private uint h4;

    private uint h5;

    private uint h6;

    private uint h7;

    private uint h8;

    private int wordOffset;

    private uint[] words = new uint[64];

    private static readonly uint[] RoundConstants;

    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.Sha256Digest();

    private void nmt() => Reset();

    private void nmt(Sha256Digest digest) => CopyState(digest);
}
