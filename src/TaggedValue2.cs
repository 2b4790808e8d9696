using System;
using System.Collections.Generic;

internal sealed partial class TaggedValue2
{
	private readonly short tag;

	private readonly object value;

	public TaggedValue2(short num, object obj)
	{
		// The tag and the value are checked as a pair before either is stored, so an instance
		// never holds a combination that fails IsValid.
		if (!IsValid(num, obj))
		{
			throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070997231));
		}
		tag = num;
		value = obj;
	}
}
