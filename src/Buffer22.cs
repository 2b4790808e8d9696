/*
 * Holds a data source with a projection and a lookup; the first constructor refuses a null source,
 * the second wraps the given bytes through DefaultProvider.Create.
 */
using System;

internal sealed class Buffer22 : AdapterBase
{
	private readonly DataSource2 source;

	private readonly Projection projection;

	private readonly Lookup2 lookup;

	public Buffer22(DataSource2 source, Projection projection, Lookup2 lookup)
	{
		this.source = source ?? throw new ArgumentNullException("masterSecret");
		this.projection = projection;
		this.lookup = lookup;
	}

	public Buffer22(byte[] data, Projection projection, Lookup2 lookup)
	{
		source = DefaultProvider.Create(data);
		this.projection = projection;
		this.lookup = lookup;
	}
}
