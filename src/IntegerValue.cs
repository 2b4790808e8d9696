/*
 * Wraps a BigInteger, which is passed with 1 to the base. Equality and hashing use only the
 * number, so separate instances holding equal numbers compare equal.
 */
using Org.BouncyCastle.Math;

internal sealed class IntegerValue : ValueBase
{
	protected readonly BigInteger number;

	internal IntegerValue(BigInteger number)
		: base(number, 1)
	{
		this.number = number;
	}

	public override bool Equals(object obj)
	{
		if ((object)this == obj)
		{
			return true;
		}
		if (!(obj is IntegerValue other))
		{
			return false;
		}
		return number.Equals(other.number);
	}

	public override int GetHashCode()
	{
		return number.GetHashCode();
	}
}
