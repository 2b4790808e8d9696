using System;

internal sealed class KeyedSource2 : AdapterBase
{
	private readonly Projection projection;

	private readonly StateName state;

	/// <summary>
	/// Projection is required. State may be null, as when a revocation carries no reason.
	/// </summary>
	public KeyedSource2(Projection projection, StateName state)
	{
		this.projection = projection ?? throw new ArgumentNullException(StringTable.Get(2071145004));
		this.state = state;
	}
}
