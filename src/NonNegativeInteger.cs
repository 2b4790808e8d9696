using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class NonNegativeInteger : EncoderBase
{
	private readonly BigInteger value;

	public BigInteger Value => value;

	public NonNegativeInteger(PacketReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071105817));
		}
		value = ReadValue(reader, false);
	}

	/// <summary>
	/// Zero is accepted and only negative values are rejected, so Value is always zero or greater.
	/// </summary>
	public NonNegativeInteger(BigInteger value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071105812));
		}
		if (value.GetSign() < 0)
		{
			throw new ArgumentException(StringTable.Get(2071105795), StringTable.Get(2071105837));
		}
		this.value = value;
	}

	internal override void Encode(System.IO.Stream output)
	{
		WriteValue(output, value);
	}
}
