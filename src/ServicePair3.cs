using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class ServicePair3
{
	private readonly IndirectValue value;

	private readonly ICipher3 cipher;

	public ServicePair3(IndirectValue value, ICipher3 cipher)
	{
		this.value = value;
		this.cipher = cipher;
	}
}
