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

	private void OnPropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
