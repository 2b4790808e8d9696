using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class CqaHolder : AdapterBase
{
	private CurvePoint point;

	public CurvePoint Value => point;

	public CqaHolder(CurvePoint point)
		: base()
	{
		this.point = point;
	}
}
