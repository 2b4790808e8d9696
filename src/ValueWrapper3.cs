using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class ValueWrapper3 : ITypedValue
{
	private readonly InnerValue inner;

	public static readonly int ModeZero = 0;

	public static readonly int ModeOne = 1;

	public static readonly int ModeTwo = 2;

	public DataNode Type => NodeTypes.WrappedValue;

	public AdapterBase Value => inner;

	public ValueWrapper3(InnerValue inner)
		: base()
	{
		this.inner = inner;
	}
}
