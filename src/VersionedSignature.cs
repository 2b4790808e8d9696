using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed partial class VersionedSignature : AdapterBase
{
	private readonly NumberWrapper _version;
	private readonly ProviderWrapper _provider;
	private readonly Dimension[] _dimensions;
	private readonly TextPair _text;

	public VersionedSignature(ProviderWrapper provider, Dimension[] dimensions)
	{
		// The form without a text pair is version 0, and the form with one is version 1.
		_version = NumberWrapper.Zero;
		_provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071143429));
		_dimensions = dimensions ?? throw new ArgumentNullException(StringTable.Get(2071143472));
		_text = null;
		CheckLength(_dimensions.Length);
	}

	public VersionedSignature(ProviderWrapper provider, Dimension[] dimensions, TextPair text)
	{
		_version = NumberWrapper.One;
		_provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071143471));
		_dimensions = dimensions ?? throw new ArgumentNullException(StringTable.Get(2071143898));
		_text = text;
		CheckLength(_dimensions.Length);
	}

	public Org.BouncyCastle.Math.BigInteger Version => _version.Value;
}
