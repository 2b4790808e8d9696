using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal abstract class ParameterSet3
{
	private readonly int first;

	private readonly int second;

	private readonly int third;

	private readonly int fourth;

	private readonly int fifth;

	internal ParameterSet3(int first, int second, int third, int fourth, int fifth)
	{
		this.first = first;
		this.second = second;
		this.third = third;
		this.fourth = fourth;
		this.fifth = fifth;
	}

	internal abstract ElementCodec CreateCodec();

	internal abstract int ComputeLengthA();

	internal abstract int ComputeLengthB();
}
