using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class SizeConstants : ConstantsBase
{
	/// <summary>
	/// With TableSize 1376, QuarterSize is 344 and SixteenthSize is 86.
	/// </summary>
	private static readonly int TableSize = 1376;

	private static readonly int QuarterSize = TableSize / 4;

	private static readonly int SixteenthSize = TableSize / 16;
}
