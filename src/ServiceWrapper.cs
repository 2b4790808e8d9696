/*
 * Wraps a required ServiceSource, throwing on null, and nests a holder with one shared default
 * ValueProvider instance.
 */
using System;

internal sealed class ServiceWrapper : CertificateIdentifier
{
	private readonly ServiceSource source;

	public ServiceWrapper(ServiceSource source)
	{
		if (source == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071170801));
		}
		this.source = source;
	}

	internal sealed class DefaultInstanceHolder : ValueProvider
	{
		internal static readonly ValueProvider Instance = new ServiceWrapper.DefaultInstanceHolder();
	}
}
