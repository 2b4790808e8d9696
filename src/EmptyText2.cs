using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class EmptyText2 : CharacteristicValue
{
	public override string ToString()
	{
		return new StringBuilder().ToString();
	}
}
