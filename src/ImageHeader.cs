/*
 * Holds a clip's header values (version, byte order, time base, output time and a negative offset)
 * and turns them into a one-line text summary. The properties are exposed as XML attributes and
 * grouped under "Data" for property editing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using App.Charting;

public sealed class ImageHeader : NamedEntry2, IImageHeader {
	private ushort _version;
	private ushort _flags;
	/// <summary>
	/// Backing field for NegativeOffset.
	/// </summary>
	private uint _offset;
	private uint _length;
	private ushort _count;
	private App.Charting.ByteOrder2 _byteOrder;
	private MetadataBlock _metadata;
	private SectionInfo _primarySection;
	private SectionInfo _secondarySection;
	private uint _reserved;
	private HashSet<byte> _usedBytes = new HashSet<byte>();
	private SortedDictionary<ushort, SectionEntry> _entries = new SortedDictionary<ushort, SectionEntry>();

	internal ImageHeader() {
	}

	internal ImageHeader(int index) : base(index) {
	}

	/// <summary>
	/// Clip version number
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	[TypeConverter(typeof(HexValueConverter))]
	public ushort Version {
		get { return _version; }
		set { _version = value; }
	}

	/// <summary>
	/// Bytes endianness of clip data
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	[TypeConverter(typeof(ByteOrderConverter))]
	public App.Charting.ByteOrder2 ByteOrder {
		get { return _byteOrder; }
		set { _byteOrder = value; }
	}

	/// <summary>
	/// Seconds per time unit of the output time.
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	public double TimeBase { get; set; }

	/// <summary>
	/// Output time of the clip, in time-base units.
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	public uint OutputTime { get; set; }

	/// <summary>
	/// Stored in _offset; ToString adds it to the summary only when it is greater than zero.
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	public uint NegativeOffset {
		get { return _offset; }
		set { _offset = value; }
	}

	public override string ToString() {
		// An entry whose SourceIndex is -1 gets an "Internal  " prefix. Version prints in decimal
		// here, because the hex converter affects only property editing. With an offset of 0 the
		// text ends after the formatted time; with 5 it ends with "  Negative offset: 5".
		return string.Format("{0}{1}  Clip Version: {2}, Bytes order: {3}, Output time: {4}{5}", ((CharacteristicInfo)this).SourceIndex != -1 ? string.Empty : "Internal  ", Name, Version, ByteOrder, ThreadedWorker.FormatTime(TimeBase, OutputTime), NegativeOffset > 0 ? string.Format("  Negative offset: {0}", NegativeOffset) : string.Empty);
	}
}
