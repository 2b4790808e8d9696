/*
 * Formats a numeric value together with its name and label, and lets a custom formatter from the
 * provider take over first. Three format strings select the value alone, Name alone or Label
 * alone; anything else gives a combined form.
 */
using System;

internal sealed partial class FormattableValue : IFormattable
{
	public readonly int Value;

	public readonly FormatKind Kind;

	public string Name;

	public readonly FieldDescriptor Descriptor;

	public readonly string Label;

	public override string ToString()
	{
		return ToString(TextTables.wfg(731805192), null);
	}

	public string ToString(string format, IFormatProvider provider)
	{
		if (provider != null && provider.GetFormat(GetType()) is ICustomFormatter customFormatter)
		{
			return customFormatter.Format(format, this, provider);
		}
		if (format == StringTable.vqk(2071177501))
		{
			// The cutoffs pick one of three number formats by size: 200 takes the first, 300 the
			// second and 70000 the third. Negative values also take the first.
			if (Value < 256)
			{
				return Value.ToString(TextTables.wfg(688419230));
			}
			if (Value < 65536)
			{
				return Value.ToString(TextTables.wfg(1614777570));
			}
			return Value.ToString(TextTables.wfg(189897712));
		}
		if (format == StringTable.vqk(2071177493))
		{
			return Name;
		}
		if (format == StringTable.vqk(2071177485))
		{
			return Label;
		}
		// Any unmatched format gives the number, a separator and Name, sized by the same cutoffs.
		if (Value < 256)
		{
			return Value.ToString(TextTables.wfg(1528190911)) + TextTables.wfg(426569640) + Name;
		}
		if (Value < 65536)
		{
			return Value.ToString(TextTables.wfg(330240648)) + TextTables.wfg(190292911) + Name;
		}
		return Value.ToString(TextTables.wfg(1075321465)) + TextTables.wfg(1937106699) + Name;
	}

	public FormattableValue(int value, FormatKind kind, string name, FieldDescriptor descriptor, string label)
	{
		if (descriptor == null)
		{
			throw new ArgumentNullException();
		}
		Value = value;
		Kind = kind;
		Name = name;
		Descriptor = descriptor;
		Label = label;
	}
}
