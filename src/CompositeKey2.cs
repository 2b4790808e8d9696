	/*
	 * Builds a key from one or more identifiers or data nodes, keeping a resolver over them and a
	 * set of the nodes; both constructors reject null input with ArgumentNullException and empty
	 * input with ArgumentException.
	 */
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	internal sealed class CompositeKey2 : AdapterBase
	{
		private readonly FilterResolver resolver;

		private readonly HashSet<DataNode> nodes = new HashSet<DataNode>();

		public CompositeKey2(params OidConstants2[] identifiers)
		{
			if (ArrayHelper.IsNull(identifiers))
			{
				throw new ArgumentNullException(StringTable.Get(2071158501), StringTable.Get(2071170223));
			}
			// An empty array gets past the null check, so it is rejected here, before the resolver
			// is built.
			if (identifiers.Length < 1)
			{
				throw new ArgumentException(StringTable.Get(2071156189), StringTable.Get(2071158416));
			}
			AdapterBase[] keys = identifiers;
			resolver = FilterResolver.Create(keys);
			foreach (OidConstants2 identifier in identifiers)
			{
				// The set keeps one entry per equal node, so duplicate identifiers add only once
				// to nodes.
				nodes.Add((DataNode)identifier);
			}
		}

		public CompositeKey2(IEnumerable<DataNode> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException(StringTable.Get(2071158415));
			}
			NameCollection names = new NameCollection();
			foreach (DataNode item in items)
			{
				nodes.Add(item);
				names.Add((AdapterBase)item);
			}
			// The count is only checked after the loop, so an empty enumerable fails here even
			// though nodes has already been filled.
			if (names.Count < 1)
			{
				throw new ArgumentException(StringTable.Get(2071156189), StringTable.Get(2071158458));
			}
			resolver = FilterResolver.Create(names);
		}
	}
