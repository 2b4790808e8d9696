using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class CloneableEntry : TaggedResourceSet, IRecord, ICloneable, IDisposable
{
	private string name = StringTable.Get(2071421643);

	private byte width = 32;

	private Kind kind = Kind.CM32S;

	public CloneableEntry(string name, SortedItemList items)
		: base(name, items)
	{
	}

	/// <summary>
	/// Only name and Address are set on the clone beyond what the constructor passes. width and
	/// kind keep their field initial values of 32 and Kind.CM32S.
	/// </summary>
	public override object Clone()
	{
		CloneableEntry clone = new CloneableEntry(GetName(), GetItems());
		clone.name = name;
		clone.Address = Address;
		return clone;
	}
}
