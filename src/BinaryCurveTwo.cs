using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

internal sealed class BinaryCurveTwo : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new ScalarFieldElement(x);

    public BinaryCurveTwo() : base(BinaryCurveTwo.FieldOrder, true)
    {
        this.Multiplier = new gfm(this, null, null);
        this.rfq = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191097))));
        this.rfr = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191536))));
        this.rfs = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191467)));
        this.rft = Org.BouncyCastle.Math.BigInteger.bhjw;
        this.rfu = 2;
    }

    protected readonly gfm Multiplier;

    public static readonly Org.BouncyCastle.Math.BigInteger FieldOrder = ScalarFieldElement.Modulus;

    private static readonly CurvePoint[] UnitElements = new CurvePoint[]
    {
        new ScalarFieldElement(Org.BouncyCastle.Math.BigInteger.bhjw)
    };

    private sealed class LookupTableTwo : MultiplierBase
    {
        internal LookupTableTwo(BinaryCurveTwo @this, uint[] x1, int x1Base)
        {
            this.curve = @this;
            this.table = x1;
            this.size = x1Base;
        }

        private readonly BinaryCurveTwo curve;

        private readonly uint[] table;

        private readonly int size;
    }
}
