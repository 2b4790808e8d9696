using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class FormattedQuantity : DescribedItem3
{
	private readonly string text;

	public FormattedQuantity(int code, string text)
		: base(FormatCode(code), (DtcOrigin)8388864, (Severity)0)
	{
		this.text = text;
	}

	public FormattedQuantity(int code, string text, Severity severity)
		: base(FormatCode(code), (DtcOrigin)8388864, severity)
	{
		this.text = text;
	}

	/// <summary>
	/// A custom formatter supplied through formatProvider takes priority over all built-in formats.
	/// </summary>
	public override string ToString(string format, IFormatProvider formatProvider)
	{
		if (formatProvider != null)
		{
			ICustomFormatter customFormatter = formatProvider.GetFormat(GetType()) as ICustomFormatter;
			if (customFormatter != null)
			{
				return customFormatter.Format(format, this, formatProvider);
			}
		}
		if (format == StringTable.Get(2071181150))
		{
			return TextTables2.Get(1990301525) + Code;
		}
		if (format == StringTable.Get(2071177485))
		{
			return FormatCode() + Description;
		}
		if (format == StringTable.Get(2071181142))
		{
			return StatusText.Describe(Status);
		}
		// Any other format falls through to the full form. The code and description part is added
		// only when at least one of them is non-empty, and the status part only when Status is not
		// zero.
		string result = TextTables2.Get(466766320) + Code;
		if (!string.IsNullOrEmpty(FormatCode()) || !string.IsNullOrEmpty(Description))
		{
			result = result + TextTables2.Get(200317429) + FormatCode() + Description;
		}
		if (Status != 0)
		{
			result = result + TextTables2.Get(931421703) + StatusText.Describe(Status) + TextTables2.Get(1718095835);
		}
		return result;
	}
}
