using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

internal sealed class EllipticCurve : PrimeCurveBase
{
	internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElement(x);

	protected readonly CurveInfo curveInfo;

	public static readonly Org.BouncyCastle.Math.BigInteger CurveOrder = FieldElement.Modulus;

	private static readonly CurvePoint[] UnitElements = new CurvePoint[1]
	{
		new FieldElement(Org.BouncyCastle.Math.BigInteger.One)
	};

	public EllipticCurve()
		: base(CurveOrder, true)
	{
		curveInfo = new CurveInfo(this, null, null);
		curveA = FromBigInteger(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150155))));
		curveB = FromBigInteger(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150178))));
		order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150085)));
		// With cofactor 1 the order is the size of the whole point group.
		cofactor = Org.BouncyCastle.Math.BigInteger.One;
		coordinateSystem = 2;
	}

	private sealed class CurvePointTable : MultiplierBase
	{
		private readonly EllipticCurve curve;

		private readonly uint[] table;

		private readonly int size;

		internal CurvePointTable(EllipticCurve owner, uint[] entries, int count)
			: base()
		{
			curve = owner;
			table = entries;
			size = count;
		}
	}
}
