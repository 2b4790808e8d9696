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

internal sealed class BinaryCurveOne : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new PrimeFieldElement2(x);

    public BinaryCurveOne() : base(BinaryCurveOne.FieldOrder, true)
    {
        this.Multiplier = new ggq(this, null, null);
        this.rfq = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149442))));
        this.rfr = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149405))));
        this.rfs = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149420)));
        this.rft = Org.BouncyCastle.Math.BigInteger.bhjw;
        this.rfu = 2;
    }

    protected readonly ggq Multiplier;

    public static readonly Org.BouncyCastle.Math.BigInteger FieldOrder = PrimeFieldElement2.Modulus;

    private static readonly CurvePoint[] UnitElements = new CurvePoint[]
    {
        new PrimeFieldElement2(Org.BouncyCastle.Math.BigInteger.bhjw)
    };

    private sealed class LookupTable : MultiplierBase
    {
        internal LookupTable(BinaryCurveOne @this, uint[] x1, int x1Base)
        {
            this.curve = @this;
            this.table = x1;
            this.size = x1Base;
        }

        private readonly BinaryCurveOne curve;

        private readonly uint[] table;

        private readonly int size;
    }
}
