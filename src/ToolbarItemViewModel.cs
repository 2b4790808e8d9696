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

	private void OnPropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>The text block that measures the caption; it is never shown.</summary>
	private void InitializeTextBlock()
	{
		_textBlock = new TextBlock();
	}

	/// <summary>Caption width plus 10 on each side.</summary>
	private double MeasureWidth(string text)
	{
		_textBlock.Text = text;
		_textBlock.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
		return _textBlock.DesiredSize.Width + 20.0;
	}

	/// <summary>Outline of a tab of the given width with slanted sides, in invariant culture so Geometry.Parse reads it.</summary>
	private string BuildPathData(double width)
	{
		return FormattableString.Invariant($"M 0,20 L 5,0 L {width - 5},0 L {width},20");
	}
}
