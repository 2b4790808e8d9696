using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class CompositeSource : AdapterBase
{
	private readonly BaseWrapper2 _resolver;

	public CompositeSource(params GuardedHandle[] sources)
	{
		AdapterBase[] adapters = sources;
		_resolver = FilterResolver.Create(adapters);
	}

	public CompositeSource(IEnumerable<GuardedHandle> sources)
	{
		if (sources == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071188413));
		}
		_resolver = FilterResolver.Create(NameCollection.ToArray((IEnumerable<AdapterBase>)sources));
	}

	public CompositeSource(IReadOnlyCollection<GuardedHandle> sources)
	{
		if (sources == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071188392));
		}
		// IReadOnlyCollection is covariant, so this cast is a reference conversion and no copy is
		// made.
		_resolver = FilterResolver.Create((IReadOnlyCollection<AdapterBase>)sources);
	}
}
