using System.Collections.Generic;

/// <summary>
/// A set of option names, written as one delimited list.
/// </summary>
internal sealed class DelimitedStringSet : HashSet<string>
{
	public override string ToString()
	{
		return string.Join(" ", this);
	}
}
