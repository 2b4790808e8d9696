/*
 * Holds a provider, an optional certificate filter and a change tracker. Its two constructors
 * differ only in how the certificates become the filter.
 */
using System;
using System.Collections.Generic;

internal sealed class CompositeFilter : AdapterBase
{
	private readonly ProviderWrapper provider;

	private readonly BaseWrapper2 filter;

	private readonly ChangeTracker tracker;

	public CompositeFilter(ProviderWrapper provider, IEnumerable<CertificateFile> certificates, ChangeTracker tracker)
	{
		if (provider == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071174913));
		}
		this.provider = provider;
		// An arbitrary sequence is first gathered through NameCollection.yzm, and null
		// certificates leave filter null. This runs before the tracker is checked.
		filter = ((certificates != null) ? FilterResolver.ayky(NameCollection.yzm(certificates)) : null);
		this.tracker = ((tracker != null) ? tracker : throw new ArgumentNullException(StringTable.vqk(2071174972)));
	}

	public CompositeFilter(ProviderWrapper provider, IReadOnlyCollection<CertificateFile> certificates, ChangeTracker tracker)
	{
		if (provider == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071174955));
		}
		this.provider = provider;
		// The read-only collection goes to FilterResolver.ayky as it is.
		filter = ((certificates != null) ? FilterResolver.ayky(certificates) : null);
		this.tracker = ((tracker != null) ? tracker : throw new ArgumentNullException(StringTable.vqk(2071174950)));
	}
}
