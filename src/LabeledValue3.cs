/*
 * Pairs a value with a display text. ToString returns that text unchanged, or null if null was
 * given, and never looks at the value.
 */
using System;

internal sealed class LabeledValue3<T0>
{
	public readonly T0 Data;
	readonly private String text;

	public LabeledValue3(
		T0                    data,
		String           dataText)
	{
		Data = data;
		text = dataText;
	}

	public override String ToString()
	{
		LabeledValue3<T0> self = this;

		return self.text;
	}
}
