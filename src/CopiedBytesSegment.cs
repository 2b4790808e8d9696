using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class CopiedBytesSegment : ChannelAdapter
{
	internal byte[] Payload;

	public CopiedBytesSegment(CurveProfile profile, byte[] payload)
		: base(true, profile)
	{
		Payload = ArrayHelper.Clone(payload);
	}
}
