/*
 * Keeps ProviderWrapper objects in a list next to a hash set of HashKey values, with a logger. A
 * HashKey computes its wrapper's hash once when built and, when comparing, checks the cached
 * hashes before calling the wrapper's Equals. A key stays findable in the set only while its
 * wrapper's hash does not change after the key is made.
 */
using System;
using System.Collections.Generic;

internal sealed partial class LookupTable2
{
	private partial struct HashKey : IEquatable<LookupTable2.HashKey>
	{
		private readonly ProviderWrapper wrapper;

		private readonly int hash;

		internal HashKey(ProviderWrapper wrapper)
		{
			this.wrapper = wrapper ?? throw new ArgumentNullException("attribute");
			hash = ComputeHash(wrapper);
		}

		public override bool Equals(object obj)
		{
			// Only a boxed HashKey can match; any other object, null included, gives false.
			if (obj is LookupTable2.HashKey)
			{
				LookupTable2.HashKey other = (LookupTable2.HashKey)obj;
				return Equals(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return hash;
		}

		/// <summary>
		/// Equal when the wrappers are equal; the cached hashes are compared first.
		/// </summary>
		public bool Equals(LookupTable2.HashKey other)
		{
			return hash == other.hash && wrapper.Equals(other.wrapper);
		}

		private static int ComputeHash(ProviderWrapper wrapper)
		{
			return wrapper.GetHashCode();
		}
	}

	private readonly Logger logger;

	private readonly List<ProviderWrapper> wrappers = new List<ProviderWrapper>();

	private readonly HashSet<LookupTable2.HashKey> keys = new HashSet<LookupTable2.HashKey>();

	internal LookupTable2(Logger logger)
	{
		this.logger = logger;
	}
}
