using System;

internal sealed partial class ExtensionEntry
{
	private short type;

	private object data;

	public ExtensionEntry(short type, object data)
	{
		// The type and data are checked together, so a valid type with the wrong data is still
		// rejected.
		if (!IsValid(type, data))
		{
			throw new ArgumentException(StringTable.Decode(2070986201), StringTable.Decode(2070986085));
		}
		this.type = type;
		this.data = data;
	}

	/// <summary>
	/// Status type 1 (ocsp) takes an OCSP status request (ItemBinding: responder ids and request
	/// extensions); any other type is unsupported.
	/// </summary>
	private static bool IsValid(short type, object data)
	{
		switch (type)
		{
			case 1:
				return data is ItemBinding;
			default:
				throw new ArgumentException("unsupported CertificateStatusType", nameof(type));
		}
	}
}
