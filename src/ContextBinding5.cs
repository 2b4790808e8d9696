using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class ContextBinding5 : AdapterBase
{
	private readonly FilterFactory _factory;
	private readonly BaseWrapper2 _wrapper;

	public ContextBinding5(FilterFactory factory, BaseWrapper2 wrapper)
	{
		_factory = factory;
		_wrapper = wrapper ?? throw new ArgumentNullException(StringTable.Get(2071143029));
	}
}
