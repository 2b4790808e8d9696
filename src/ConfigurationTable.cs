using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class ConfigurationTable : ProtocolElement
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed partial class ConfigEntry
	{
		private byte index;

		private uint address;

		private byte size;

		private byte mode;

		private byte flags;

		public ConfigEntry(byte index, uint address, byte size, byte mode, byte flags)
		{
			Index = index;
			Address = address;
			Size = size;
			Mode = mode;
			Flags = flags;
		}
	}

	private byte version;

	private List<ConfigEntry> entries;

	public sealed partial class ConfigEntry
	{
		public byte Index
		{
			get { return index; }
			set { index = value; }
		}

		public uint Address
		{
			get { return address; }
			set { address = value; }
		}

		public byte Size
		{
			get { return size; }
			set { size = value; }
		}

		public byte Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		public byte Flags
		{
			get { return flags; }
			set { flags = value; }
		}
	}
}
