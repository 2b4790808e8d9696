using System.Collections.Generic;

namespace IxroTec.UI.Eldevo;

/// <summary>
/// A handler table keyed by ushort. SortedDictionary keeps the keys in ascending order when
/// enumerated.
/// </summary>
public abstract class HandlerTable : SortedDictionary<ushort, Handler2>
{
	/// <summary>
	/// Each table instance owns its own Registry.
	/// </summary>
	protected Registry registry = new Registry();

	protected HandlerTable()
    {
    }

	/// <summary>
	/// Empties the table and its registry.
	/// </summary>
	public void bmaz()
	{
		Clear();
		registry.Clear();
	}
}
