internal sealed partial class KeyedValue
{
	private DwarfAttribute attribute;

	private AttributeForm form;

	internal KeyedValue(DwarfAttribute attribute, AttributeForm form)
	{
		SetAttribute(attribute);
		SetForm(form);
	}

	/// <summary>
	/// Copies attribute, form and Value; Value is assigned directly, not cloned.
	/// </summary>
	internal KeyedValue(KeyedValue source)
	{
		SetAttribute(source.GetAttribute());
		SetForm(source.GetForm());
		Value = source.Value;
	}

	/// <summary>
	/// Only code in this assembly can set it, and the first constructor leaves it null.
	/// </summary>
	public object Value { get; internal set; }

	public override string ToString()
	{
		// Shows the attribute and value only; the form is left out.
		return string.Format(StringTable.Decode(2071414045), GetAttribute(), Value);
	}
}

internal sealed partial class KeyedValue
{
	internal DwarfAttribute GetAttribute()
	{
		return attribute;
	}

	internal void SetAttribute(DwarfAttribute value)
	{
		attribute = value;
	}

	internal AttributeForm GetForm()
	{
		return form;
	}

	internal void SetForm(AttributeForm value)
	{
		form = value;
	}
}
