/*
 * Stores service bindings and passes the base a value derived from the first item of
 * aabu(bindings).
 */
#nullable enable

internal sealed partial class SessionRecord : KeyBase
{
	/// <summary>
	/// aabu runs before the body, and its result must not be empty or the index throws.
	/// </summary>
	public SessionRecord(ServiceBinding[] bindings, KeyBuffer key) : base(key, Wrappers.sbl(aabu(bindings)[0]))
	{
		this.bindings = bindings;
	}

	private readonly ServiceBinding[] bindings;
}
