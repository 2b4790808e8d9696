/*
 * Wraps one ExplicitTagged value; null throws ArgumentNullException.
 */
using System;

internal sealed class HandleWrapper : IDefinitionProvider, IDefinition
{
	private readonly ExplicitTagged tagged;

	public HandleWrapper(ExplicitTagged tagged)
	{
		this.tagged = tagged ?? throw new ArgumentNullException("tagParser");
	}
}
