using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal abstract class ValueSlot
{
	private readonly int size;

	private Type valueType;

	public abstract object GetValue();

	public abstract void SetValue(object value);

	public abstract ValueSlot Merge(ValueSlot other);

	public abstract ValueSlot Duplicate();

	protected ValueSlot(int numberOfBytes)
	{
		size = numberOfBytes;
	}
}
