/*
 * Groups two request contexts and a combined key, which must all share one key factory; a null
 * left or right, or a mismatched factory, throws. When no combined key is given, one is built from
 * the factory's base and the right context's scalar.
 */
using System;

internal sealed class PairedKeyParameters : KeyInfo
{
	private readonly RequestContext left;

	private readonly RequestContext right;

	private readonly FingerprintKey combined;

	public PairedKeyParameters(RequestContext left, RequestContext right, FingerprintKey combined)
	{
		if (left == null)
		{
			throw new ArgumentNullException("leftSBoxParameters");
		}
		if (right == null)
		{
			throw new ArgumentNullException("rightSBoxParameters");
		}
		KeyFactory factory = left.GetFactory();
		if (!factory.Equals(right.GetFactory()))
		{
			throw new ArgumentException("left and right sbox parameters must be the same");
		}
		if (combined == null)
		{
			combined = new FingerprintKey(new KeyCombiner().Combine(factory.GetBase(), right.GetScalar()), factory);
		}
		else if (!factory.Equals(combined.GetFactory()))
		{
			throw new ArgumentException("sbox parameters must the same as sbox in left and right parameters");
		}
		this.left = left;
		this.right = right;
		this.combined = combined;
	}
}
