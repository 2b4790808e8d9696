using System;
using System.Collections.Generic;

internal sealed class ContextBinding2 : AdapterBase
{
	private readonly NumberWrapper number;

	private readonly BindingContext context;

	private readonly BindingOptions options;

	public ContextBinding2(NumberWrapper numberWrapper, BindingContext bindingContext, BindingOptions bindingOptions)
	{
		// The number and the context are required. The options are stored as given and may be
		// null.
		if (numberWrapper == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071194928));
		}
		if (bindingContext == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071194927));
		}
		number = numberWrapper;
		context = bindingContext;
		options = bindingOptions;
	}
}
