/*
 * Binds required Settings2 to a key, passing 0 to the base; null settings throw.
 */
using System;

internal sealed class RequiredParameterHolder : KeyBase
{
	private readonly Settings2 settings;

	public RequiredParameterHolder(KeyBuffer key, Settings2 settings)
		: base(key, 0)
	{
		this.settings = settings ?? throw new ArgumentNullException("context");
	}
}
