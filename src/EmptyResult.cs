/*
 * Adapter holding an optional algorithm: the parameterless constructor leaves it null, and the
 * other rejects null.
 */
using System;

internal sealed class EmptyResult : AdapterBase, ICertificateStore
{
	private readonly AttributedAlgorithm algorithm;

	public EmptyResult()
	{
		algorithm = null;
	}

	public EmptyResult(AttributedAlgorithm algorithm)
	{
		this.algorithm = algorithm ?? throw new ArgumentNullException(StringTable.Get(2071187857));
	}
}
