using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal readonly partial struct HashAlgorithm : IUnitSystem<HashAlgorithm>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => FirstUnit;

    IUnitDescriptor<HashAlgorithm> IUnitSystem<HashAlgorithm>.GetUnit2() => FirstUnit;

	public static readonly Descriptor5<HashAlgorithm> FirstUnit = new Descriptor5<HashAlgorithm>((ShortCode)58, TextTables.Get(376455772), TextTables.Get(1859149976));

	public static readonly Descriptor5<HashAlgorithm> SecondUnit = new Descriptor5<HashAlgorithm>((ShortCode)59, TextTables.Get(1991590993), TextTables.Get(1594889627), 0.10471975511965978, 0);

	public string DisplayName => TextTables.Get(1094530126);

	public override string ToString()
	{
		return DisplayName;
	}
}
