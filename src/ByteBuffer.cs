using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class ByteBuffer
{
	private readonly KeyPair keyPair;

	public ByteBuffer(KeyPair keyPair)
	{
		this.keyPair = ((keyPair != null) ? keyPair : throw new ArgumentNullException(StringTable.Get(2071121325)));
	}
}
