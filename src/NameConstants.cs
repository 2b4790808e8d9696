using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class NameConstants : NamedDefinitionBase
{
	private sealed partial class SignedCodeHolder : ITransformer
	{
		private readonly Entry entry;

		private readonly sbyte code;

		internal SignedCodeHolder(Entry entry, sbyte code)
		{
			this.entry = entry;
			this.code = code;
		}
	}

	internal static readonly string DefaultName = StringTable.Get(2071052303);
}
