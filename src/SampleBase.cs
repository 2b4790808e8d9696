using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal abstract class SampleBase : ProtocolElement
{
	private string name;

	[XmlAttribute]
	[CategoryAttribute("Data")]
	[DescriptionAttribute("The unique name of the A2LXCP_NAMEDNODE.")]
	public sealed override string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
}
