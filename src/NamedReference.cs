/*
 * Adapter pairing an optional name and a kind with a required target, which is either a source
 * reader or a filter factory.
 */
using System;

internal sealed class NamedReference : AdapterBase
{
	private readonly TextValue2 name;

	private readonly ReferenceKind kind;

	private readonly AdapterBase target;

	public NamedReference(string name, ReferenceKind kind, SourceReader reader)
	{
		// A null name stays null; any other name, including an empty string, is wrapped.
		TextValue2 text = ((name != null) ? new TextValue2(name, allowZeroLength: true) : null);
		SourceReader source = reader;
		if (reader == null)
		{
			// Throws before any field is set.
			throw new ArgumentNullException(StringTable.Get(2071143296));
		}
		this.name = text;
		this.kind = kind;
		target = source;
	}

	public NamedReference(string name, ReferenceKind kind, FilterFactory factory)
	{
		TextValue2 text = ((name != null) ? new TextValue2(name, allowZeroLength: true) : null);
		FilterFactory source = factory;
		if (factory == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071143359));
		}
		this.name = text;
		this.kind = kind;
		target = source;
	}
}
