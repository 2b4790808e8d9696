/*
 * A named entry with a severity kind; a provider's custom formatter wins, otherwise the format
 * name picks one part or the combined text.
 */
using System;

internal class DescribedItem3 : NamedEntry
{
	public Severity Kind;

	public DescribedItem3(string name, string description, Severity kind)
		: base(name, description)
	{
		Kind = kind;
	}

	public DescribedItem3(string name, DtcOrigin origin, Severity kind)
		: base(name, origin)
	{
		Kind = kind;
	}

	public override string ToString()
	{
		return ToString("R", null);
	}

	public override string ToString(string format, IFormatProvider provider)
	{
		if (provider != null)
		{
			ICustomFormatter formatter = provider.GetFormat(GetType()) as ICustomFormatter;
			if (formatter != null)
			{
				return formatter.Format(format, this, provider);
			}
		}
		if (!(format == "GErrorCode"))
		{
			if (!(format == "Description"))
			{
				if (!(format == "EnumName"))
				{
					// Any other format, including the "R" the parameterless ToString passes,
					// builds combined text: code E1, description Low and a nonzero kind named X
					// give "E1: Low; EnumName=X;", while an empty description and kind 0 give just
					// E1.
					string text = this.ErrorCode;
					if (!string.IsNullOrEmpty(Description))
					{
						text = text + ": " + Description;
					}
					if (Kind != 0)
					{
						text = text + "; EnumName=" + KindNames.GetName(Kind) + ";";
					}
					return text;
				}
				return KindNames.GetName(Kind);
			}
			return Description;
		}
		return this.ErrorCode;
	}

	/// <summary>
	/// The code, as the combined and "GErrorCode" formats show it.
	/// </summary>
	public string ErrorCode => Code;
}
