using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class SourceHolder2 : VersionBase
{
	private readonly SessionHandle2 session;

	public SourceHolder2(SessionHandle2 session)
		: base()
	{
		this.session = ((session != null) ? session : throw new ArgumentNullException(StringTable.Get(2071055344)));
	}
}
