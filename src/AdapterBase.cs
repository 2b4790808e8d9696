internal abstract class AdapterBase : IPosition
{
	/// <summary>
	/// A structure that only holds fields is the SEQUENCE of the ASN.1 values among them.
	/// </summary>
	public virtual CertificateIdentifier GetKey()
	{
		return new FilterResolver(FieldElements());
	}
	public byte[] GetEncoded()
	{
		return GetKey().GetDerEncoded();
	}
	/// <summary>
	/// Every encoding name gives the DER encoding.
	/// </summary>
	public byte[] GetEncoded(string encoding)
	{
		return GetEncoded();
	}
	/// <summary>
	/// The instance fields holding ASN.1 values (big integers and byte arrays as INTEGER and OCTET
	/// STRING), base class first, each in declaration order; null fields are left out.
	/// </summary>
	internal AdapterBase[] FieldElements()
	{
		System.Collections.Generic.List<System.Type> types = new();
		for (System.Type t = GetType(); t != typeof(AdapterBase) && t != typeof(CertificateIdentifier); t = t.BaseType)
		{
			types.Insert(0, t);
		}
		System.Collections.Generic.List<AdapterBase> items = new();
		foreach (System.Type t in types)
		{
			foreach (System.Reflection.FieldInfo field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
			{
				switch (field.GetValue(this))
				{
					case AdapterBase item:
						items.Add(item);
						break;
					case Org.BouncyCastle.Math.BigInteger number:
						items.Add(new NumberWrapper(number));
						break;
					case byte[] bytes:
						items.Add(new DefaultProvider(bytes));
						break;
				}
			}
		}
		return items.ToArray();
	}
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
	/// <summary>
	/// One line of a structure's text: the label, then the value.
	/// </summary>
	internal void AppendField(System.Text.StringBuilder builder, string label, string value)
	{
		builder.Append(label).Append(value).AppendLine();
	}
}
