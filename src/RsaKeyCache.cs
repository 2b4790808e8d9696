using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal static partial class RsaKeyCache
{
	/// <summary>
	/// 65537 is 2^16 + 1, the usual RSA public exponent.
	/// </summary>
	private static readonly LargeNumber PublicExponent = LargeNumber.ValueOf(65537ul);

	private static readonly byte[] keyBytes = CreateKeyBytes();

	private static BufferedView cachedView;

	private static bool initialized;

	private static readonly object syncRoot = new object();
}
