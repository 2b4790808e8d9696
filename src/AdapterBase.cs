internal abstract class AdapterBase : IPosition
{
	public abstract CertificateIdentifier GetKey();
	/// <summary>
	/// Hashing and equality both use GetKey only and are sealed, so subclasses compare by
	/// identifier.
	/// </summary>
	public sealed override int GetHashCode()
	{
		return GetKey().ComputeHashCode();
	}
	public sealed override bool Equals(object obj)
	{
		IPosition other = default;
		if (obj == this)
		{
			return true;
		}
		if (!((other = obj as IPosition) != null))
		{
			return false;
		}
		CertificateIdentifier key = GetKey();
		CertificateIdentifier otherKey = other.GetKey();
		// The same key reference, including both null, counts as equal. Otherwise a null other key
		// is unequal.
		return object.ReferenceEquals(key, otherKey) || otherKey != null && key.Matches(otherKey);
	}
}
