/*
 * Binds a field factory and an optional tracker to one of two identifier nodes, chosen by the
 * factory's algorithm. A primary algorithm gives Oid1 and a secondary one gives Oid2. Any other
 * algorithm throws ArgumentException.
 */
using System;

internal sealed class SignatureBinding : AdapterBase
{
	private readonly IFieldFactory factory;

	private readonly ChangeTracker tracker;

	private readonly DataNode node;

	public SignatureBinding(IFieldFactory factory, ChangeTracker tracker)
	{
		this.factory = factory ?? throw new ArgumentNullException(StringTable.Get(2071103607));
		this.tracker = tracker;
		ValueBase algorithm = factory.GetAlgorithm();
		// Primary is tested first, so an algorithm that passes both tests gets Oid1.
		if (AlgorithmTypes.IsPrimary(algorithm))
		{
			node = ConstantsC.Oid1;
			return;
		}
		if (AlgorithmTypes.IsSecondary(algorithm))
		{
			node = ConstantsC.Oid2;
			return;
		}
		throw new ArgumentException(StringTable.Get(2071103586));
	}
}
