using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// Base of every node of the ASAP2 (A2L) model: its keyword, the position it was read from and
/// its raw text.
/// </summary>
public abstract class CharacteristicInfo
{
	/// <summary>
	/// Byte lengths of the A2L data types, indexed by A2LDataType (UBYTE ... FLOAT64_IEEE).
	/// </summary>
	internal static readonly int[] PrimaryLengths = new int[] { 1, 1, 2, 2, 4, 4, 4, 8, 8, 8 };

	static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CharacteristicInfo));

	/// <summary>
	/// The position (line) in the source the node starts at.
	/// </summary>
	internal int bjjl;

	/// <summary>
	/// The node's raw text, where it has one (a formula, a comment).
	/// </summary>
	internal string biwx;

	private App.Charting.Asap2Keyword type;

	private string name;

	protected CharacteristicInfo()
	{
	}

	protected CharacteristicInfo(int position)
	{
		bjjl = position;
	}

	/// <summary>
	/// The position in the source the node was read from; -1 for a node made by the program.
	/// </summary>
	[XmlIgnore]
	[Browsable(false)]
	public int SourceIndex
	{
		get
		{
			return bjjl;
		}
	}

	[XmlIgnore]
	[Browsable(false)]
	public App.Charting.Asap2Keyword Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	[XmlIgnore]
	[Category("Data")]
	public virtual string Name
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

	/// <summary>
	/// The nodes inside this one (a group's REF_CHARACTERISTIC, REF_MEASUREMENT and SUB_GROUP
	/// blocks); null when it has none.
	/// </summary>
	[XmlIgnore]
	[Browsable(false)]
	public System.Collections.Generic.List<CharacteristicInfo> Members { get; set; }

	/// <summary>
	/// Reports a node for which no address was found.
	/// </summary>
	internal static void bbsb(DescribedBase node)
	{
		log.Warn(node.Name + ": " + App.Charting.AddressAdjustResult.NotMatched);
	}
}
