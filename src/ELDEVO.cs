using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

internal sealed class OffsetByteBuffer : IIndexedStore
{
	private byte[] buffer;

	private readonly int offset;

	public OffsetByteBuffer(byte[] bytes, int start)
	{
		offset = start;
		buffer = bytes;
	}

	public int this[int index]
	{
		get
		{
			// Index is relative to start. Only the array bounds are checked, so any index with
			// index + offset inside the array is accepted.
			return buffer[index + offset];
		}
		set
		{
			// The cast keeps only the low 8 bits in an unchecked context, e.g. 300 is stored as
			// 44. The getter returns 0 to 255.
			buffer[index + offset] = (byte)value;
		}
	}
}
internal sealed class HashState5 : TableCipherBase
{
	public int GetBlockSize() => 16;
	private uint[] schedule = new uint[96];

	private uint[] hashState = new uint[8];

	private uint[] workBuffer = new uint[12];

	private bool initialized;

	private bool finalized;

	private static readonly uint[] RoundConstantsA;

	private static readonly uint[] RoundConstantsB;

	private static readonly uint[] InitialValuesA;

	private static readonly uint[] InitialValuesB;

	private static readonly uint[] InitialValuesC;
}
internal sealed partial class BufferedCipherStream : IHashCalculator, IDisposable
{
	private BufferedView cipher;

	private byte[] buffer;

	private readonly int firstLength;

	private readonly int secondLength;

	public BufferedCipherStream(BufferedView view)
	{
		if (view == null)
		{
			throw new ArgumentNullException();
		}
		// Only views that reject partial blocks are accepted, and the buffer holds exactly one
		// block.
		if (view.IsPartialBlockAllowed())
		{
			throw new NotSupportedException();
		}
		cipher = view;
		buffer = new byte[view.GetBlockSize()];
		firstLength = GetFirstLength();
		secondLength = GetSecondLength();
	}

	/// <summary>
	/// Nulling cipher makes a second Dispose a no-op.
	/// </summary>
	public void Dispose()
	{
		if (cipher != null)
		{
			cipher.Dispose();
			cipher = null;
		}
	}
}
internal sealed partial class FixedPointNumber
{
	private readonly Org.BouncyCastle.Math.BigInteger value;

	private readonly int scale;

	public FixedPointNumber(Org.BouncyCastle.Math.BigInteger number, int scaleBits)
	{
		// Zero is allowed and makes ToString print the raw integer with no point.
		if (scaleBits < 0)
		{
			throw new ArgumentException(StringTable.Get(2071064910));
		}
		value = number;
		scale = scaleBits;
	}

	private FixedPointNumber(FixedPointNumber other)
	{
		value = other.value;
		scale = other.scale;
	}

	public override string ToString()
	{
		if (scale == 0)
		{
			return value.ToString();
		}
		Org.BouncyCastle.Math.BigInteger bigInteger = Floor();
		// The fractional digits are binary, not decimal. If Floor() rounds toward negative
		// infinity, value 5 with scale 2 gives integer part 1 and remainder 1, printed as "1.01"
		// (1.25).
		Org.BouncyCastle.Math.BigInteger bigInteger2 = value.Subtract(bigInteger.ShiftLeft(scale));
		// For a negative value the fraction is taken as 2^scale minus the remainder and the
		// integer part is raised by one. So -5 with scale 2 gives floor -2 and remainder 3, then
		// fraction 1 and integer part -1, printed as "-1.01".
		if (value.GetSign() < 0)
		{
			bigInteger2 = Org.BouncyCastle.Math.BigInteger.One.ShiftLeft(scale).Subtract(bigInteger2);
		}
		if (bigInteger.GetSign() == -1 && !bigInteger2.Equals(Org.BouncyCastle.Math.BigInteger.Zero))
		{
			bigInteger = bigInteger.Add(Org.BouncyCastle.Math.BigInteger.One);
		}
		string text = bigInteger.ToString();
		// Left-pads the binary remainder with zeros to exactly scale digits, so remainder 1 at
		// scale 3 prints as ".001".
		char[] array = new char[scale];
		for (int i = 0; i < scale; i++)
		{
			array[i] = '0';
		}
		string text2 = bigInteger2.ToString(2);
		int num = text2.Length;
		int num2 = scale - num;
		for (int j = 0; j < num; j++)
		{
			array[num2 + j] = text2[j];
		}
		StringBuilder stringBuilder = new StringBuilder(text);
		stringBuilder.Append('.');
		stringBuilder.Append(array);
		return stringBuilder.ToString();
	}

	public override bool Equals(object obj)
	{
		if (this == obj)
		{
			return true;
		}
		if (!(obj is FixedPointNumber other))
		{
			return false;
		}
		// Equal only when both the raw value and the scale match, so value 1 at scale 0 differs
		// from value 2 at scale 1 although both mean 1. GetHashCode follows the same rule.
		if (value.Equals(other.value))
		{
			return scale == other.scale;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return value.GetHashCode() ^ scale;
	}
}
internal sealed class KeyPairParameters : AdapterBase
{
	private readonly EnvelopeRecipient recipient;

	private readonly DataSource2 source;

	private readonly NumberWrapper version;

	public KeyPairParameters(EnvelopeRecipient envelopeRecipient, byte[] data, int versionNumber)
	{
		recipient = envelopeRecipient ?? throw new ArgumentNullException(StringTable.Get(2071148494));
		source = DefaultProvider.FromBytes(data);
		version = NumberWrapper.FromValue(versionNumber);
	}

	public KeyPairParameters(EnvelopeRecipient envelopeRecipient, DataSource2 dataSource, NumberWrapper versionNumber)
	{
		if (envelopeRecipient == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148485));
		}
		if (dataSource == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148528));
		}
		if (versionNumber == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148527));
		}
		recipient = envelopeRecipient;
		source = dataSource;
		version = versionNumber;
	}
}
public static class GroupFactory
{
	/// <summary>
	/// Shared process-wide with no locking. It is null until assigned.
	/// </summary>
	private static List<WizardGroup> wizardGroups;

	public static List<WizardGroup> WizardGroups
	{
		get
		{
			return wizardGroups;
		}
		set
		{
			wizardGroups = value;
		}
	}
}
internal sealed class AlgorithmProvider : AdapterBase
{
	private readonly DataNode algorithm;

	private readonly AdapterBase parameters;

	public static readonly DataNode DefaultSetA = ConstantTypes.TypeA;

	public static readonly DataNode DefaultSetB = ConstantTypes.TypeB;

	public static readonly DataNode DefaultSetC = ConstantTypes.TypeC;

	public static readonly DataNode DefaultSetD = ConstantsA.TypeD;

	public static readonly DataNode DefaultSetE = ConstantTypes.TypeE;

	public static readonly DataNode DefaultSetF = ConstantTypes.TypeF;

	public AlgorithmProvider(DataNode algorithmNode, AdapterBase algorithmParameters)
	{
		algorithm = algorithmNode ?? throw new ArgumentNullException(StringTable.Get(2071158914));
		// algorithmParameters may be null; only the algorithm node is required.
		parameters = algorithmParameters;
	}
}
public sealed class TaggedValue3
{
	public ProgressWindow Kind;

	public uint Id;

	public int Size;

	public byte[] Payload;

	public bool IsInline;

	public TaggedValue3(ProgressWindow kind, uint id, int size)
	{
		Kind = kind;
		Id = id;
		Size = size;
	}

	/// <summary>
	/// With this constructor Size stays 0. With the other one Payload stays null, and IsInline is
	/// false in both.
	/// </summary>
	public TaggedValue3(ProgressWindow kind, uint id, byte[] payload)
	{
		Kind = kind;
		Id = id;
		Payload = payload;
	}
}
internal sealed class ParameterHolder : AdapterBase
{
	private readonly KeyReference keyReference;

	private readonly PairedTransform transform;

	public ParameterHolder(KeyReference reference, PairedTransform pairedTransform)
	{
		keyReference = reference ?? throw new ArgumentNullException(StringTable.Get(2071145152));
		// pairedTransform may be null.
		transform = pairedTransform;
	}
}
internal sealed class EllipticCurve : PrimeCurveBase
{
	internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElement(x);

	protected readonly CurveInfo curveInfo;

	public static readonly Org.BouncyCastle.Math.BigInteger CurveOrder = FieldElement.Modulus;

	private static readonly CurvePoint[] UnitElements = new CurvePoint[1]
	{
		new FieldElement(Org.BouncyCastle.Math.BigInteger.One)
	};

	public EllipticCurve()
		: base(CurveOrder, true)
	{
		curveInfo = new CurveInfo(this, null, null);
		curveA = FromBigInteger(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150155))));
		curveB = FromBigInteger(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150178))));
		order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071150085)));
		// With cofactor 1 the order is the size of the whole point group.
		cofactor = Org.BouncyCastle.Math.BigInteger.One;
		coordinateSystem = 2;
	}

	private sealed class CurvePointTable : MultiplierBase
	{
		private readonly EllipticCurve curve;

		private readonly uint[] table;

		private readonly int size;

		internal CurvePointTable(EllipticCurve owner, uint[] entries, int count)
			: base()
		{
			curve = owner;
			table = entries;
			size = count;
		}
	}
}
public sealed partial class ChannelInfo : INotifyPropertyChanged
{
	private NodeKind _itemType;

	private ObservableCollection<ChannelInfo> _childNodes = new ObservableCollection<ChannelInfo>();

	private ChannelInfo _parent;

	private string _itemName;

	private bool _isSelected;

	private string _measurementName;

	private string _targetUnitStr;

	private int _decimals;

	private double _minRange;

	private double _maxRange;

	private Brush _color;

	private List<RangeDefinition> _measurementRangeDefinitions;

	private List<string> _possibleUnits;

	public NodeKind itemType
	{
		get
		{
			return _itemType;
		}
		set
		{
			_itemType = value;
			// The setters raise PropertyChanged even when the new value equals the old one.
			OnPropertyChanged(StringTable.Get(2070991752));
		}
	}

	public ObservableCollection<ChannelInfo> childNodes
	{
		get
		{
			return _childNodes;
		}
		// Replacing the collection raises no PropertyChanged, unlike the other setters.
		set
		{
			_childNodes = value;
		}
	}

	/// <summary>
	/// Ignored for JSON so serialization only walks down through childNodes; following parent too
	/// would loop between parent and child.
	/// </summary>
	[JsonIgnore]
	public ChannelInfo parent
	{
		get
		{
			return _parent;
		}
		set
		{
			_parent = value;
			OnPropertyChanged(StringTable.Get(2070991803));
		}
	}

	public string itemName
	{
		get
		{
			return _itemName;
		}
		set
		{
			_itemName = value;
			OnPropertyChanged(StringTable.Get(2070991957));
		}
	}

	[JsonIgnore]
	public bool isSelected
	{
		get
		{
			return _isSelected;
		}
		set
		{
			_isSelected = value;
			OnPropertyChanged(StringTable.Get(2070991436));
		}
	}

	public string measurementName
	{
		get
		{
			return _measurementName;
		}
		set
		{
			_measurementName = value;
			OnPropertyChanged(StringTable.Get(2070991796));
		}
	}

	public string targetUnitStr
	{
		get
		{
			return _targetUnitStr;
		}
		set
		{
			_targetUnitStr = value;
			OnPropertyChanged(StringTable.Get(2070992221));
		}
	}

	public int decimals
	{
		get
		{
			return _decimals;
		}
		set
		{
			_decimals = value;
			OnPropertyChanged(StringTable.Get(2070992193));
		}
	}

	public double minRange
	{
		get
		{
			return _minRange;
		}
		set
		{
			_minRange = value;
			OnPropertyChanged(StringTable.Get(2070991710));
		}
	}

	public double maxRange
	{
		get
		{
			return _maxRange;
		}
		set
		{
			_maxRange = value;
			OnPropertyChanged(StringTable.Get(2070991689));
		}
	}

	public Brush color
	{
		get
		{
			return _color;
		}
		set
		{
			_color = value;
			OnPropertyChanged(StringTable.Get(2070991736));
		}
	}

	public List<RangeDefinition> measurementRangeDefinitions
	{
		get
		{
			return _measurementRangeDefinitions;
		}
		set
		{
			_measurementRangeDefinitions = value;
			OnPropertyChanged(StringTable.Get(2070991808));
		}
	}

	public List<string> possibleUnits
	{
		get
		{
			return _possibleUnits;
		}
		set
		{
			_possibleUnits = value;
			OnPropertyChanged(StringTable.Get(2070992240));
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	public ChannelInfo(NodeKind kind, ChannelInfo owner, string name)
	{
		itemType = kind;
		parent = owner;
		itemName = name;
		color = Brushes.Red;
	}

	public ChannelInfo(ChannelInfo source, List<ChannelInfo> children = null)
	{
		itemType = source.itemType;
		// Without children the copy shares the source's childNodes instance, so adding to one tree
		// adds to the other. The children themselves are not re-parented here.
		childNodes = ((children == null) ? source.childNodes : new ObservableCollection<ChannelInfo>(children));
		parent = source.parent;
		itemName = source.itemName;
		measurementName = source.measurementName;
		targetUnitStr = source.targetUnitStr;
		// possibleUnits is shared by reference, while measurementRangeDefinitions below is rebuilt
		// entry by entry. Changing units on the copy therefore changes the source.
		possibleUnits = source.possibleUnits;
		decimals = source.decimals;
		minRange = source.minRange;
		maxRange = source.maxRange;
		color = source.color;
		// A null source list stays null on the copy rather than becoming empty.
		if (source.measurementRangeDefinitions != null)
		{
			measurementRangeDefinitions = new List<RangeDefinition>();
			{
				foreach (RangeDefinition measurementRangeDefinition in source.measurementRangeDefinitions)
				{
					measurementRangeDefinitions.Add(new RangeDefinition(measurementRangeDefinition.startValue, measurementRangeDefinition.color));
				}
				return;
			}
		}
	}

	/// <summary>
	/// Leaves color and measurementRangeDefinitions null; the other constructor sets color to red.
	/// </summary>
	public ChannelInfo()
	{
	}
}
internal sealed class VersionedParameters : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly DataSource2 data;

	private readonly AdapterBase parameters;

	private readonly ChangeTracker tracker;

	public NumberWrapper Version => version;

	public VersionedParameters(int bitLength, Org.BouncyCastle.Math.BigInteger value, ChangeTracker changeTracker, AdapterBase adapter)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071146639));
		}
		// value must fit in bitLength bits.
		if (bitLength < value.GetBitLength())
		{
			throw new ArgumentException(StringTable.Get(2071146682), StringTable.Get(2071146661));
		}
		// Byte length rounds bits up, e.g. 256 bits gives 32 bytes and 257 bits gives 33.
		byte[] array = ByteSequence.ToFixedLength((bitLength + 7) / 8, value);
		// Both constructors always use NumberWrapper.Default; no caller-supplied version is taken.
		version = NumberWrapper.Default;
		data = new DefaultProvider(array);
		parameters = adapter;
		tracker = changeTracker;
	}

	public VersionedParameters(DataSource2 source, AdapterBase adapter, ChangeTracker changeTracker)
	{
		version = NumberWrapper.Default;
		data = source ?? throw new ArgumentNullException(StringTable.Get(2071146576));
		parameters = adapter;
		tracker = changeTracker;
	}
}
internal abstract partial class PrimeCurveBase : IFieldFactory
{
	private static readonly ConcurrentDictionary<Org.BouncyCastle.Math.BigInteger, bool> validatedModuli = new ConcurrentDictionary<Org.BouncyCastle.Math.BigInteger, bool>();

	internal PrimeCurveBase(Org.BouncyCastle.Math.BigInteger modulus, bool isTrusted)
		: base(CurveConstants.GetPrimeField(modulus))
	{
		if (isTrusted)
		{
			// Trusted moduli skip CheckPrime. The update delegate returns the existing flag, so a
			// modulus already stored as false stays false.
			validatedModuli.AddOrUpdate(modulus, addValue: true, (Org.BouncyCastle.Math.BigInteger key, bool existing) => existing);
		}
		else if (!validatedModuli.ContainsKey(modulus))
		{
			CheckPrime(modulus);
			// TryAdd tolerates a concurrent thread having added the same modulus first; both
			// threads may then have run CheckPrime.
			validatedModuli.TryAdd(modulus, value: false);
		}
	}
}
internal sealed class VersionedKeyParameters : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly KeyParser primaryKey;

	private readonly DecoratedProvider provider;

	private readonly KeyParser optionalKeyA;

	private readonly KeyParser optionalKeyB;

	private readonly KeyParser requiredKey;

	public NumberWrapper Version => version;

	public VersionedKeyParameters(NumberWrapper versionNumber, KeyParser primary, DecoratedProvider decoratedProvider, KeyParser firstOptional, KeyParser secondOptional, KeyParser required)
	{
		version = versionNumber ?? throw new ArgumentNullException(StringTable.Get(2071147457));
		primaryKey = primary ?? throw new ArgumentNullException(StringTable.Get(2071147516));
		provider = decoratedProvider ?? throw new ArgumentNullException(StringTable.Get(2071147499));
		// The two optional keys may be null; every other argument is required and checked in
		// declaration order.
		optionalKeyA = firstOptional;
		optionalKeyB = secondOptional;
		requiredKey = required ?? throw new ArgumentNullException(StringTable.Get(2071147494));
	}
}
internal sealed class AlgorithmParameters : AdapterBase
{
	private readonly DataNode algorithm;

	private readonly KeyParser parameters;

	public AlgorithmParameters(DataNode algorithmNode, KeyParser keyParser)
	{
		algorithm = algorithmNode ?? throw new ArgumentNullException(StringTable.Get(2071144489));
		parameters = keyParser ?? throw new ArgumentNullException(StringTable.Get(2071144484));
	}
}
public sealed partial class ToolbarItemViewModel : INotifyPropertyChanged
{
	private string _displayName;

	private string _name;

	private string _toolTip;

	private int _tag;

	private string _pathData;

	private double _width;

	private TextBlock _textBlock;

	private SolidColorBrush _color;

	private bool _selected;

	private Brush _textColor;

	public event PropertyChangedEventHandler PropertyChanged;

	public string DisplayName
	{
		get
		{
			return _displayName;
		}
		set
		{
			_displayName = value;
			OnPropertyChanged(StringTable.Get(2070960755));
		}
	}

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
			OnPropertyChanged(StringTable.Get(2071111876));
		}
	}

	public string ToolTip
	{
		get
		{
			return _toolTip;
		}
		set
		{
			_toolTip = value;
			OnPropertyChanged(StringTable.Get(2070960737));
		}
	}

	public int Tag
	{
		get
		{
			return _tag;
		}
		set
		{
			_tag = value;
			OnPropertyChanged(StringTable.Get(2070960659));
		}
	}

	public string PathData
	{
		get
		{
			return _pathData;
		}
		set
		{
			_pathData = value;
			OnPropertyChanged(StringTable.Get(2070960649));
		}
	}

	public SolidColorBrush Color
	{
		get
		{
			return _color;
		}
		set
		{
			_color = value;
			OnPropertyChanged(StringTable.Get(2070961921));
		}
	}

	public Brush TextColor
	{
		get
		{
			return _textColor;
		}
		set
		{
			_textColor = value;
			OnPropertyChanged(StringTable.Get(2070960696));
		}
	}

	public bool Selected
	{
		get
		{
			return _selected;
		}
		set
		{
			_selected = value;
			// Color follows Selected and is set before the Selected notification is raised.
			Color = ((!_selected) ? ThemeBrushes.FocusBrush : ThemeBrushes.GetSubtleBrush());
			OnPropertyChanged(StringTable.Get(2070960680));
		}
	}

	public double Width
	{
		get
		{
			return _width;
		}
		set
		{
			_width = value;
			OnPropertyChanged(StringTable.Get(2070961591));
		}
	}

	public TextBlock TextBlock
	{
		get
		{
			return _textBlock;
		}
		private set
		{
			_textBlock = value;
			OnPropertyChanged(StringTable.Get(2070961115));
		}
	}

	public ToolbarItemViewModel(string text, string itemName, int itemTag, string hint, bool isSelected, bool highlight = false)
	{
		// ToUpper uses the current culture. A null text throws here, and the width below is
		// measured on the same upper-cased string.
		DisplayName = text.ToUpper();
		Name = itemName;
		ToolTip = hint;
		Tag = itemTag;
		Selected = isSelected;
		if (highlight)
		{
			TextColor = Brushes.Red;
		}
		else
		{
			TextColor = ThemeBrushes.ControlBrush;
		}
		InitializeTextBlock();
		// Width must be set before PathData, which is built from it.
		Width = MeasureWidth(text.ToUpper());
		PathData = BuildPathData(Width);
	}
}
