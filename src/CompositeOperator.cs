/*
 * Holds an identifier node, an inner adapter and a parser. Both constructors throw
 * ArgumentNullException for a null node or inner value, while the parser may be null. The first
 * constructor takes its inner value as a CertificateIdentifier.
 */
using System;

internal sealed class CompositeOperator : AdapterBase
{
	private readonly DataNode node;

	private readonly AdapterBase inner;

	private readonly KeyParser parser;

	public CompositeOperator(DataNode node, CertificateIdentifier identifier, KeyParser parser)
	{
		this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071147011));
		inner = identifier ?? throw new ArgumentNullException(StringTable.Get(2071147070));
		this.parser = parser;
	}

	public CompositeOperator(DataNode node, AdapterBase inner, KeyParser parser)
	{
		this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071147061));
		this.inner = inner ?? throw new ArgumentNullException(StringTable.Get(2071147040));
		this.parser = parser;
	}
}
