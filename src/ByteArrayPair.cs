using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class ByteArrayPair
{
	private readonly byte[] first;

	private readonly byte[] second;

	private readonly IByteStream stream;

	private int position;

	private int offset;

	public ByteArrayPair(byte[] first, byte[] second, IByteStream stream)
	{
		this.first = first;
		this.second = second;
		this.stream = stream;
	}
}
