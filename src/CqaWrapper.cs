using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class CqaWrapper : IConverter
{
	protected readonly CurvePoint point;

	public CqaWrapper(CurvePoint point)
		: base()
	{
		this.point = point;
	}
}
