/*
 * A key holding a BouncyCastle BigInteger over shared key parameters. A null value is rejected.
 * Equality checks reference identity first, then the exact type, then EqualsCore. The hash
 * combines the value's hash with the base hash.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class IntegerKey : AsymmetricKeyBase
{
	private readonly BigInteger value;

	public IntegerKey(BigInteger value, KeyParameters parameters)
		: base(true, parameters)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071036920));
		}
		this.value = value;
	}

	public override bool Equals(object obj)
	{
		if (ReferenceEquals(obj, this))
		{
			return true;
		}
		IntegerKey other = obj as IntegerKey;
		if (other == null)
		{
			return false;
		}
		return EqualsCore(other);
	}

	public override int GetHashCode()
	{
		return value.GetHashCode() ^ base.GetHashCode();
	}
}
