using System;
using System.Collections.Generic;

internal sealed partial class TaggedValue2
{
	private readonly short tag;

	private readonly object value;

	public TaggedValue2(short num, object obj)
	{
		// The tag and the value are checked as a pair before either is stored, so an instance
		// never holds a combination that fails IsValid.
		if (!IsValid(num, obj))
		{
			throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070997231));
		}
		tag = num;
		value = obj;
	}

	/// <summary>
	/// Identifier type 0 (pre_agreed) takes no value, 1 (key_sha1_hash) and 3 (cert_sha1_hash) a
	/// 20-byte SHA-1 hash, 2 (x509_name) an X.509 name; any other type is unsupported.
	/// </summary>
	private static bool IsValid(short num, object obj)
	{
		switch (num)
		{
			case 0:
				return obj == null;
			case 1:
			case 3:
				return obj is byte[] hash && hash.Length == 20;
			case 2:
				return obj is Org.BouncyCastle.Asn1.X509.X509Name;
			default:
				throw new ArgumentException("unsupported IdentifierType", nameof(num));
		}
	}
}
