using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using App.Charting;
using Microsoft.Extensions.Logging;

internal sealed partial class FixedPointNumber
{
	private readonly Org.BouncyCastle.Math.BigInteger value;

	private readonly int scale;

	public FixedPointNumber(Org.BouncyCastle.Math.BigInteger number, int scaleBits)
	{
		// Zero is allowed and makes ToString print the raw integer with no point.
		if (scaleBits < 0)
		{
			throw new ArgumentException(StringTable.Get(2071064910));
		}
		value = number;
		scale = scaleBits;
	}

	private FixedPointNumber(FixedPointNumber other)
	{
		value = other.value;
		scale = other.scale;
	}

	public override string ToString()
	{
		if (scale == 0)
		{
			return value.ToString();
		}
		Org.BouncyCastle.Math.BigInteger bigInteger = Floor();
		// The fractional digits are binary, not decimal. If Floor() rounds toward negative
		// infinity, value 5 with scale 2 gives integer part 1 and remainder 1, printed as "1.01"
		// (1.25).
		Org.BouncyCastle.Math.BigInteger bigInteger2 = value.Subtract(bigInteger.ShiftLeft(scale));
		// For a negative value the fraction is taken as 2^scale minus the remainder and the
		// integer part is raised by one. So -5 with scale 2 gives floor -2 and remainder 3, then
		// fraction 1 and integer part -1, printed as "-1.01".
		if (value.GetSign() < 0)
		{
			bigInteger2 = Org.BouncyCastle.Math.BigInteger.One.ShiftLeft(scale).Subtract(bigInteger2);
		}
		if (bigInteger.GetSign() == -1 && !bigInteger2.Equals(Org.BouncyCastle.Math.BigInteger.Zero))
		{
			bigInteger = bigInteger.Add(Org.BouncyCastle.Math.BigInteger.One);
		}
		string text = bigInteger.ToString();
		// Left-pads the binary remainder with zeros to exactly scale digits, so remainder 1 at
		// scale 3 prints as ".001".
		char[] array = new char[scale];
		for (int i = 0; i < scale; i++)
		{
			array[i] = '0';
		}
		string text2 = bigInteger2.ToString(2);
		int num = text2.Length;
		int num2 = scale - num;
		for (int j = 0; j < num; j++)
		{
			array[num2 + j] = text2[j];
		}
		StringBuilder stringBuilder = new StringBuilder(text);
		stringBuilder.Append('.');
		stringBuilder.Append(array);
		return stringBuilder.ToString();
	}

	public override bool Equals(object obj)
	{
		if (this == obj)
		{
			return true;
		}
		if (!(obj is FixedPointNumber other))
		{
			return false;
		}
		// Equal only when both the raw value and the scale match, so value 1 at scale 0 differs
		// from value 2 at scale 1 although both mean 1. GetHashCode follows the same rule.
		if (value.Equals(other.value))
		{
			return scale == other.scale;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return value.GetHashCode() ^ scale;
	}

	/// <summary>
	/// The integer part rounded toward negative infinity: the value shifted right by the scale.
	/// </summary>
	public Org.BouncyCastle.Math.BigInteger Floor()
	{
		return value.ShiftRight(scale);
	}
}
