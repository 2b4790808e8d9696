using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class Header22
{
	private readonly KeyMaterial publicKey;

	private readonly KeyMaterial privateKey;

	/// <summary>
	/// Checks run in order. The public key must be present and non-private, and the private key
	/// must be present and private. Swapping the two arguments fails with an ArgumentException.
	/// </summary>
	public Header22(KeyMaterial publicKey, KeyMaterial privateKey)
	{
		if (publicKey == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071096937));
		}
		if (publicKey.IsPrivate())
		{
			throw new ArgumentException(StringTable.Get(2071108540), StringTable.Get(2071096932));
		}
		if (privateKey == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071096851));
		}
		if (!privateKey.IsPrivate())
		{
			throw new ArgumentException(StringTable.Get(2071108580), StringTable.Get(2071096846));
		}
		this.publicKey = publicKey;
		this.privateKey = privateKey;
	}
}
