/*
 * A named handler holding a scalar that its key factory normalizes at construction. Equality needs
 * another RequestContext and defers to IsEqual; the hash XORs the scalar's hash with the base
 * hash.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class RequestContext : Handler
{
	private readonly BigInteger scalar;

	public RequestContext(string name, BigInteger value, KeyFactory factory)
		: base(name, true, factory)
	{
		scalar = GetFactory().Normalize(value);
	}

	public RequestContext(string name, BigInteger value, DataNode node)
		: base(name, true, node)
	{
		scalar = GetFactory().Normalize(value);
	}

	public override bool Equals(object obj)
	{
		RequestContext other = obj as RequestContext;
		if (other == null)
		{
			return false;
		}
		return IsEqual(other);
	}

	public override int GetHashCode()
	{
		return scalar.GetHashCode() ^ base.GetHashCode();
	}
}
