/*
 * A WPF user control that shows a set of measurements in two parts: a legend on the left with
 * titles and current values laid out in columns, and a graph area on the right with min, mid and
 * max scale labels for each measurement and a fixed pool of twelve trace graphs. The constructor
 * sizes the per-measurement arrays, and InitializeControls builds the elements and subscribes to
 * SizeChanged. Each resize runs ArrangeElements, which computes the legend grid and the graph
 * width and then repositions the cursor and the traces. Data arrives in OnDataChanged as a pair of
 * current and previous snapshots. RebuildGraphSeries maps that data onto the trace pool, and
 * UpdateCursorAndValues turns it into a cursor position and value text. A mouse-up on a title or
 * value stores that measurement's index, and the context-menu handlers use that index to change
 * its unit, decimals or logging interval and to persist its settings through SaveConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;

namespace App.Charting
{
	public sealed partial class MeasurementGraphControl : UserControl, IChartHost, INotifyPropertyChanged
	{
		/// <summary>
		/// Menu labels keyed by logging interval in milliseconds. The keys are the same seven
		/// values as in intervals, so UpdatePollingIntervals finds a label for every interval it
		/// accepts.
		/// </summary>
		private Dictionary<int, string> intervalLabels = new Dictionary<int, string>
		{
			{ 10, Localizer.vqk(2071440307) },
			{ 20, Localizer.vqk(2071440294) },
			{ 50, Localizer.vqk(2071440212) },
			{ 100, Localizer.vqk(2071440250) },
			{ 200, Localizer.vqk(2071440233) },
			{ 500, Localizer.vqk(2071440159) },
			{ 1000, Localizer.vqk(2071440141) }
		};

		/// <summary>
		/// Ordered list of the logging intervals the menu offers. An interval's position here is
		/// its index in PollingIntervalBools, so 100 ms maps to index 3.
		/// </summary>
		private List<int> intervals = new List<int> { 10, 20, 50, 100, 200, 500, 1000 };

		private List<string> units;

		/// <summary>
		/// One flag per entry of intervals. UpdatePollingIntervals sets at most one of them, the
		/// one matching the selected channel's interval.
		/// </summary>
		private bool[] pollingIntervalBools;

		public double availableWidth;

		private int titleFontSize = 9;

		private int valueFontSize = 20;

		private int scaleFontSize = 10;

		private SeriesSnapshot currentSnapshot;

		private SeriesSnapshot previousSnapshot;

		private List<MeasurementSetting> settings;

		private string layoutPrefix;

		private UnitDefinition[] sourceUnits;

		private UnitDefinition[] targetUnits;

		private GlyphTextControl[] titleControls;

		private Label[] valueLabels;

		private Label[] maxLabels;

		private Label[] midLabels;

		private Label[] minLabels;

		/// <summary>
		/// Fixed pool of twelve trace graphs, created once. RebuildGraphSeries reorders this array
		/// on each update instead of creating new graphs.
		/// </summary>
		private TraceGraphControl[] traceGraphs = new TraceGraphControl[12];

		private double graphWidthValue;

		private int slotCount;

		private string[] formatStrings;

		/// <summary>
		/// Index into settings of the measurement last clicked in the legend, or -1 when none has
		/// been clicked. Every context-menu handler returns early while it is negative.
		/// </summary>
		private int selectedIndex = -1;

		/// <summary>
		/// Replacing the list raises two change notifications, so the bound menu items and their
		/// visibility are both refreshed.
		/// </summary>
		public List<string> Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
				OnPropertyChanged(Localizer.vqk(2071443280));
				OnPropertyChanged(Localizer.vqk(2071442042));
			}
		}

		/// <summary>
		/// Collapsed when Units is null or empty, which OnContextMenuOpening produces for
		/// measurements with no alternative units.
		/// </summary>
		public Visibility IsUnitsContextMenuVisible
		{
			get
			{
				if (Units != null && Units.Any())
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility IsDecimalsContextMenuVisible
		{
			get
			{
				if (CanChangeDecimals())
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Writing a new array raises a change notification. Setting a single element does not,
		/// which is why UpdatePollingIntervals raises it again after setting its flag.
		/// </summary>
		public bool[] PollingIntervalBools
		{
			get
			{
				return pollingIntervalBools;
			}
			set
			{
				pollingIntervalBools = value;
				OnPropertyChanged(Localizer.vqk(2071444139));
			}
		}

		public double graphWidth
		{
			get
			{
				return graphWidthValue;
			}
			private set
			{
				graphWidthValue = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// DataContext points at the control itself so the XAML bindings resolve to its properties.
		/// The per-measurement arrays are sized to settings.Count before InitializeControls fills
		/// them by index.
		/// </summary>
		public MeasurementGraphControl(List<MeasurementSetting> settings, int slotCount, string layoutPrefix)
		{
			base.DataContext = this;
			this.settings = settings;
			this.layoutPrefix = layoutPrefix;
			this.slotCount = slotCount;
			titleControls = new GlyphTextControl[settings.Count];
			valueLabels = new Label[settings.Count];
			maxLabels = new Label[settings.Count];
			midLabels = new Label[settings.Count];
			minLabels = new Label[settings.Count];
			formatStrings = new string[settings.Count];
			InitializeControls();
		}

		public double GetMinHeight()
		{
			return 50.0;
		}

		public double GetDefaultHeight()
		{
			return 300.0;
		}

		public string GetTitle()
		{
			return string.Empty;
		}

		public void OnStatusChanged(string status)
		{
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public void SetAvailableWidth(double width)
		{
			availableWidth = width;
		}

		/// <summary>
		/// A negative width leaves Width unset, so the label sizes to its content. Text is shown
		/// upper-cased unless wrap is true; in that case an AccessText with the original casing
		/// replaces the content.
		/// </summary>
		private Label CreateLabel(string text, double width, double height, string fontName, double fontSize, Brush foreground, HorizontalAlignment alignment, FontWeight fontWeight, bool wrap, object tag)
		{
			Label label = new Label();
			if (width >= 0.0)
			{
				label.Width = width;
			}
			label.Height = height;
			label.Content = text.ToUpper();
			label.FontFamily = FontHelper.lzv(fontName);
			label.FontSize = fontSize;
			label.Foreground = foreground;
			label.Padding = new Thickness(0.0);
			label.HorizontalContentAlignment = alignment;
			label.VerticalContentAlignment = VerticalAlignment.Center;
			label.FontWeight = fontWeight;
			label.Tag = tag;
			if (wrap)
			{
				AccessText accessText = new AccessText();
				accessText.TextWrapping = TextWrapping.Wrap;
				accessText.Text = text;
				label.Content = accessText;
			}
			return label;
		}

		/// <summary>
		/// For each measurement this rebuilds the format string from its decimals and relabels the
		/// scale. The mid value is min + (max - min) / 2; with min 0 and max 100 that gives 50. It
		/// finishes with UpdateCursorAndValues so the value labels pick up the new format strings
		/// too.
		/// </summary>
		public void UpdateScaleLabels()
		{
			double value;
			for (int i = 0; i < settings.Count; i++)
			{
				formatStrings[i] = DecimalFormatter.bbfh(settings[i].decimals);
				value = settings[i].maxRange;
				maxLabels[i].Content = value.ToString(formatStrings[i]);
				value = settings[i].minRange + (settings[i].maxRange - settings[i].minRange) / 2.0;
				midLabels[i].Content = value.ToString(formatStrings[i]);
				value = settings[i].minRange;
				minLabels[i].Content = value.ToString(formatStrings[i]);
			}
			UpdateCursorAndValues();
		}

		/// <summary>
		/// Each trace's canvas element is added to graphCanvas. The plot width is one point per 10
		/// pixels of graph width plus one; graphWidth is still 0 during InitializeControls, so
		/// those plots start one point wide until ArrangeElements resizes them.
		/// </summary>
		private TraceGraphControl CreateTraceGraph()
		{
			TraceGraphControl traceGraph = new TraceGraphControl(settings, sourceUnits, targetUnits);
			traceGraph.SetPlotSize((int)(graphWidth / 10.0) + 1, (int)base.Height);
			graphCanvas.Children.Add(traceGraph.bdus);
			return traceGraph;
		}

		/// <summary>
		/// InitializeComponent must run first because legendCanvas, graphCanvas and the other XAML
		/// elements used below come from it.
		/// </summary>
		private void InitializeControls()
		{
			InitializeComponent();
			sourceUnits = new UnitDefinition[settings.Count];
			targetUnits = new UnitDefinition[settings.Count];
			for (int i = 0; i < settings.Count; i++)
			{
				string text = string.Empty;
				MeasurementInfo info = MainWindow2.GetTune().blrf(settings[i].measurementName);
				sourceUnits[i] = MainWindow2.GetWorkspace().bmmi(settings[i].measurementName);
				// When abpj returns UnitConverter.abpg for the configured unit string, the
				// measurement's source unit is used as the target instead.
				targetUnits[i] = UnitConverter.abpj(settings[i].targetUnitStr, true);
				if (targetUnits[i] == UnitConverter.abpg)
				{
					targetUnits[i] = sourceUnits[i];
				}
				// Title text is itemName unless itemName is blank, in which case it is the display
				// name. The target unit's text is appended between two localized strings when it
				// is non-empty. Measurements found neither by blrf nor by bmmh keep an empty
				// title.
				if (info != null)
				{
					text = ((!string.IsNullOrWhiteSpace(settings[i].itemName)) ? settings[i].itemName : info.DisplayName);
					if (targetUnits[i] != null && !string.IsNullOrEmpty(targetUnits[i].__n1ebdec4178d269971a41c35e()))
					{
						text = text + Localizer.vqk(2071177577) + targetUnits[i].__n1ebdec4178d269971a41c35e() + Localizer.vqk(2071176132);
					}
				}
				else if (MainWindow2.GetWorkspace().bmmh(settings[i].measurementName))
				{
					string text2 = MainWindow2.GetWorkspace().aizb(settings[i].measurementName);
					if (targetUnits[i] == null || string.IsNullOrEmpty(targetUnits[i].__n1ebdec4178d269971a41c35e()))
					{
						text = text2;
					}
					else
					{
						text = text2 + Localizer.vqk(2071177577) + targetUnits[i].__n1ebdec4178d269971a41c35e() + Localizer.vqk(2071176132);
					}
				}
				titleControls[i] = new GlyphTextControl(text, true, new FontFamily(Localizer.vqk(2071444395)), FontStyles.Normal, FontWeights.Light, titleFontSize, 0, 1, settings[i].color);
				legendCanvas.Children.Add(titleControls[i]);
				titleControls[i].Width = 90.0;
				titleControls[i].Height = 33.6;
				titleControls[i].ToolTip = MainWindow2.GetWorkspace().aizc(settings[i].measurementName);
				titleControls[i].MouseUp += OnItemMouseUp;
				// Titles and value labels carry their index i as Tag so OnItemMouseUp can turn a
				// click into selectedIndex. The scale labels get a null tag and no handler.
				titleControls[i].Tag = i;
				valueLabels[i] = CreateLabel(Localizer.vqk(2071441635), 90.0, 30.0, Localizer.vqk(2071437826), valueFontSize, settings[i].color, HorizontalAlignment.Left, FontWeights.Normal, false, i);
				valueLabels[i].MouseUp += OnItemMouseUp;
				maxLabels[i] = CreateLabel(string.Empty, -1.0, 20.0, Localizer.vqk(2071437826), scaleFontSize, settings[i].color, HorizontalAlignment.Center, FontWeights.Normal, false, null);
				midLabels[i] = CreateLabel(string.Empty, -1.0, 20.0, Localizer.vqk(2071437826), scaleFontSize, settings[i].color, HorizontalAlignment.Center, FontWeights.Normal, false, null);
				minLabels[i] = CreateLabel(string.Empty, -1.0, 20.0, Localizer.vqk(2071437826), scaleFontSize, settings[i].color, HorizontalAlignment.Center, FontWeights.Normal, false, null);
				legendCanvas.Children.Add(valueLabels[i]);
				graphCanvas.Children.Add(maxLabels[i]);
				graphCanvas.Children.Add(midLabels[i]);
				graphCanvas.Children.Add(minLabels[i]);
			}
			// All twelve trace graphs are created even when there are fewer measurements. Unused
			// ones are cleared in RebuildGraphSeries.
			for (int j = 0; j < traceGraphs.Length; j++)
			{
				traceGraphs[j] = CreateTraceGraph();
			}
			UpdateScaleLabels();
			// SizeChanged is subscribed last, so layout only runs once all the arrays are filled.
			SizeChanged += OnSizeChanged;
		}

		/// <summary>
		/// Types are compared exactly, so a subclass of Label or GlyphTextControl would not match.
		/// Only an int Tag changes selectedIndex.
		/// </summary>
		private void OnItemMouseUp(object sender, MouseButtonEventArgs e)
		{
			object obj = null;
			if (sender.GetType() == typeof(Label))
			{
				obj = ((Label)sender).Tag;
			}
			if (sender.GetType() == typeof(GlyphTextControl))
			{
				obj = ((GlyphTextControl)sender).Tag;
			}
			if (obj != null && obj.GetType() == typeof(int))
			{
				selectedIndex = (int)obj;
			}
		}

		/// <summary>
		/// The event offset is always (0, 0); only the new size reaches ArrangeElements.
		/// </summary>
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			Size newSize = e.NewSize;
			double x = 0.0;
			double y = 0.0;
			double width = newSize.Width;
			double height = e.NewSize.Height;
			ArrangeElements(x, y, width, height);
		}

		public string[] GetMeasurementNames()
		{
			string[] array = new string[settings.Count];
			for (int i = 0; i < settings.Count; i++)
			{
				array[i] = settings[i].measurementName;
			}
			return array;
		}

		public string[] GetAdditionalNames()
		{
			return null;
		}

		public string GetDescription()
		{
			return null;
		}

		/// <summary>
		/// Any exception thrown during layout is caught and discarded, so elements positioned
		/// before the throw keep their new places and the rest keep their old ones.
		/// </summary>
		public void ArrangeElements(double x, double y, double width, double height)
		{
			try
			{
				Width = width;
				Height = height;
				// Legend rows are 60 pixels tall, with at least one row, and columns are the
				// ceiling of slotCount / rows. With height 200 and slotCount 7 that gives rows 3
				// and columns (7 + 2) / 3 = 3, so the legend is 300 wide.
				int num = (int)(height / 60.0);
				int rows = ((num != 0) ? num : 1);
				int columns = (slotCount + rows - 1) / rows;
				double rightOffset = 0.0;
				for (int i = 0; i < settings.Count; i++)
				{
					// Measurements fill the legend column by column. With 3 rows, i = 4 is column
					// 1, row 1: left 105, title top 62, value top (int)93.6 = 93.
					int column = i / rows;
					int row = i % rows;
					GlyphTextControl titleControl = titleControls[i];
					double left = (double)column * 100.0 + 5.0;
					Canvas.SetLeft(titleControl, left);
					Canvas.SetTop(titleControls[i], (double)row * 60.0 + 2.0);
					Canvas.SetLeft(valueLabels[i], (double)column * 100.0 + 5.0);
					Canvas.SetTop(valueLabels[i], (int)((double)row * 60.0 + 33.6));
					// Each measurement's scale labels stack leftward from the right edge. The
					// offset grows by the widest of its three labels plus 5, as returned by wax.
					// ActualWidth is the width from the last layout pass.
					Canvas.SetRight(maxLabels[i], rightOffset);
					Canvas.SetRight(midLabels[i], rightOffset);
					Canvas.SetRight(minLabels[i], rightOffset);
					rightOffset += (int)GraphLayoutHelper.wax(maxLabels[i].ActualWidth, midLabels[i].ActualWidth, minLabels[i].ActualWidth) + 5;
					Canvas.SetTop(maxLabels[i], 0.0);
					Canvas.SetTop(midLabels[i], (int)((height - midLabels[i].Height) / 2.0));
					Canvas.SetTop(minLabels[i], (int)(height - minLabels[i].Height));
				}
				legendCanvas.Width = (double)columns * 100.0;
				// The 2 pixels subtracted here are kept free between the legend and the graph. A
				// legend wider than the control clamps graphWidth to 0 instead of going negative.
				graphWidth = width - legendCanvas.Width - 2.0;
				if (graphWidth < 0.0)
				{
					graphWidth = 0.0;
				}
				graphCanvas.Width = (int)graphWidth;
				// The clip stops traces that are shifted left by UpdateSeriesOffsets from drawing
				// outside the graph area.
				graphCanvas.Clip = new RectangleGeometry(new Rect(0.0, 0.0, (int)graphWidth, (int)base.Height));
				for (int j = 0; j < traceGraphs.Length; j++)
				{
					// Plot width here is graphWidth / 10 + 2 points, one more than at creation.
					traceGraphs[j].SetPlotSize((int)(graphWidth / 10.0) + 2, (int)base.Height);
				}
				dividerLeft.X1 = dividerLeft.X2 = legendCanvas.Width;
				dividerRight.X1 = dividerRight.X2 = legendCanvas.Width + graphWidth;
				dividerLeft.Y1 = dividerRight.Y1 = 0.0;
				dividerLeft.Y2 = dividerRight.Y2 = base.Height;
				axisBottom.X1 = axisTop.X1 = 0.0;
				axisBottom.X2 = axisTop.X2 = base.Width;
				axisBottom.Y1 = axisBottom.Y2 = 0.0;
				axisTop.Y1 = axisTop.Y2 = base.Height;
				gridLine1.X1 = gridLine2.X1 = gridLine3.X1 = legendCanvas.Width;
				gridLine1.X2 = gridLine2.X2 = gridLine3.X2 = legendCanvas.Width + graphWidth;
				// The three grid lines split the height into quarters.
				gridLine1.Y1 = gridLine1.Y2 = base.Height / 4.0;
				gridLine2.Y1 = gridLine2.Y2 = base.Height * 2.0 / 4.0;
				gridLine3.Y1 = gridLine3.Y2 = base.Height * 3.0 / 4.0;
				// The cursor and the trace offsets both scale with graphWidth, so they are
				// recomputed after every layout.
				UpdateCursorAndValues();
				UpdateSeriesOffsets();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing until a snapshot has arrived. The cursor position is the snapshot's bbec,
		/// measured from the window start ayxa, as a fraction of the current time scale: with ayxa
		/// 100, bbec 105 and scale 10, position is 0.5, so the cursor sits at legend width + half
		/// the graph width.
		/// </summary>
		private void UpdateCursorAndValues()
		{
			if (currentSnapshot == null)
			{
				return;
			}
			double position = (currentSnapshot.aywz.bbec - currentSnapshot.ayxa) / ChartData.TimeScales[MainWindow2.GetDataLogger().bmdk()];
			// The cursor is shown only for positions strictly between 0 and 1; NaN values and
			// positions at or beyond either edge hide it.
			if (!double.IsNaN(position) && !double.IsNaN(graphWidth) && legendCanvas != null && !double.IsNaN(legendCanvas.Width) && position > 0.0 && position < 1.0)
			{
				cursorLine.Visibility = Visibility.Visible;
				cursorLine.X1 = cursorLine.X2 = legendCanvas.Width + position * graphWidth;
				cursorLine.Y1 = 0.0;
				cursorLine.Y2 = base.Height;
			}
			else
			{
				cursorLine.Visibility = Visibility.Collapsed;
			}
			for (int i = 0; i < settings.Count; i++)
			{
				string text;
				// Measurements for which bmmh is true are formatted from bbeg with the unit
				// symbol. All others are formatted from bbee without it.
				if (MainWindow2.GetWorkspace().bmmh(settings[i].measurementName))
				{
					text = MainWindow2.GetWorkspace().aizb(settings[i].measurementName, currentSnapshot.aywz.bbeg, returnUnitSymbol: true, sourceUnits[i], targetUnits[i], formatStrings[i]);
				}
				else
				{
					text = MainWindow2.GetWorkspace().aizb(settings[i].measurementName, currentSnapshot.aywz.bbee, returnUnitSymbol: false, sourceUnits[i], targetUnits[i], formatStrings[i]);
				}
				valueLabels[i].Content = text;
			}
		}

		/// <summary>
		/// Each trace's left edge is -(start - offset) * graphWidth / interval. With start 100,
		/// offset 90, graphWidth 500 and interval 10, the trace sits at -500, so its older part
		/// lies left of the clip.
		/// </summary>
		public void UpdateSeriesOffsets()
		{
			if (currentSnapshot == null)
			{
				return;
			}
			double interval = ChartData.TimeScales[currentSnapshot.ayxc];
			double start = currentSnapshot.ayxa;
			for (int i = 0; i < traceGraphs.Length; i++)
			{
				double offset = traceGraphs[i].GetTimeOffset();
				Canvas.SetLeft(traceGraphs[i].bdus, 0.0 - (start - offset) * graphWidth / interval);
			}
		}

		/// <summary>
		/// Returns without change until the control has a width and the snapshot has at least one
		/// aywy entry. Exceptions during the rebuild are caught and discarded, leaving traceGraphs
		/// as it was.
		/// </summary>
		public void RebuildGraphSeries()
		{
			try
			{
				if (base.Width <= 0.0 || currentSnapshot == null || currentSnapshot.aywy == null || currentSnapshot.aywy.Count == 0)
				{
					return;
				}
				// With no previous snapshot, or a different interval index, every trace is
				// cleared, so data drawn at one time scale is not reused at another.
				if (previousSnapshot == null || currentSnapshot.ayxc != previousSnapshot.ayxc)
				{
					TraceGraphControl[] array = traceGraphs;
					for (int num = 0; num < array.Length; num++)
					{
						array[num].Clear();
					}
				}
				// The first pass keeps a trace for any aywy entry it already shows, matched
				// through GetCalibration, at that entry's index. Unmatched traces stay in list for
				// reuse.
				TraceGraphControl[] array2 = new TraceGraphControl[traceGraphs.Length];
				List<TraceGraphControl> list = new List<TraceGraphControl>(traceGraphs);
				for (int i = 0; i < currentSnapshot.aywy.Count; i++)
				{
					for (int j = 0; j < traceGraphs.Length; j++)
					{
						if (currentSnapshot.aywy[i] == traceGraphs[j].GetCalibration())
						{
							array2[i] = traceGraphs[j];
							list.Remove(traceGraphs[j]);
							break;
						}
					}
				}
				// The second pass fills empty slots from the unused traces in pool order. It
				// applies each aywy entry together with its neighbours' adjacent groups, and
				// clears slots past the entry count.
				for (int k = 0; k < array2.Length; k++)
				{
					if (array2[k] == null)
					{
						array2[k] = list[0];
						list.RemoveAt(0);
					}
					if (currentSnapshot.aywy.Count > k)
					{
						SignalData previousGroup = null;
						SignalData nextGroup = null;
						// The neighbour groups are the last aivf item of the previous entry and
						// the first aivf item of the next entry, or null at either end or when
						// that list is empty.
						if (k > 0 && currentSnapshot.aywy[k - 1].aivf.Count > 0)
						{
							previousGroup = currentSnapshot.aywy[k - 1].aivf[currentSnapshot.aywy[k - 1].aivf.Count - 1];
						}
						if (k + 1 < currentSnapshot.aywy.Count && currentSnapshot.aywy[k + 1].aivf.Count > 0)
						{
							nextGroup = currentSnapshot.aywy[k + 1].aivf[0];
						}
						array2[k].ApplyCalibration(currentSnapshot.aywy[k], previousGroup, nextGroup);
					}
					else
					{
						array2[k].Clear();
					}
				}
				// The reordered pool replaces the old one, so index k now matches aywy[k] in later
				// calls.
				traceGraphs = array2;
				UpdateSeriesOffsets();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only an exact Tuple&lt;SeriesSnapshot, SeriesSnapshot&gt; is accepted: Item1 is the
		/// current snapshot and Item2 the previous one. Anything else leaves the control unchanged.
		/// </summary>
		public void OnDataChanged(object data)
		{
			if (data != null && data.GetType() == typeof(Tuple<SeriesSnapshot, SeriesSnapshot>))
			{
				Tuple<SeriesSnapshot, SeriesSnapshot> tuple = (Tuple<SeriesSnapshot, SeriesSnapshot>)data;
				currentSnapshot = tuple.Item1;
				previousSnapshot = tuple.Item2;
				// The interval index selects an entry in ChartData.TimeScales. An out-of-range index
				// ignores the whole update, but currentSnapshot and previousSnapshot have already
				// been overwritten by then.
				if (!(currentSnapshot.ayxc < 0) && currentSnapshot.ayxc < ChartData.TimeScales.Length)
				{
					// Dropping the previous snapshot on an interval change makes
					// RebuildGraphSeries clear all traces. Storing the current snapshot afterwards
					// gives the next update something to compare against.
					if (previousSnapshot != null && currentSnapshot.ayxc != previousSnapshot.ayxc)
					{
						previousSnapshot = null;
					}
					RebuildGraphSeries();
					UpdateCursorAndValues();
					previousSnapshot = currentSnapshot;
				}
			}
		}

		#region IChartHost
		/// <summary>
		/// Each interface member forwards to one method of this class. SetBounds triggers a full
		/// layout and SetChildValue a data update.
		/// </summary>
		public double GetMinimumHeight() => GetMinHeight();
		public double GetMinimumWidth() => GetDefaultHeight();
		public void SetTitle(string title) => OnStatusChanged(title);
		public void SetBounds(double left, double top, double width, double height) => ArrangeElements(left, top, width, height);
		public void SetChildValue(object value) => OnDataChanged(value);
		public string Serialize() => GetDescription();
		public string[] GetChildUnitNames() => GetMeasurementNames();
		public string[] GetLabelKeys() => GetAdditionalNames();
		public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
		public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
		public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnGraphScaled(args, value);
		public void Detach() => DetachHandlers();
		public void SetSelectedIndex(int index) => OnSelectionChanged(index);
		public void SetSelected(bool selected) => OnVisibilityChanged(selected);
		public void Reload(string first, string second) => OnSettingsChanged(first, second);
		#endregion

		public LayoutKind GetLayoutKind()
		{
			return LayoutKind.CONTEXT_ONTRACK;
		}

		public void OnKeyDown(object sender, KeyEventArgs e)
		{
		}

		public void OnTextInput(object sender, TextCompositionEventArgs e)
		{
		}

		public void OnGraphScaled(GraphLayoutHelper.PointerArgs args, double scale)
		{
		}

		/// <summary>
		/// Removes the handlers added in InitializeControls and clears DataContext so the bindings
		/// set in the constructor no longer point at this control.
		/// </summary>
		public void DetachHandlers()
		{
			if (titleControls != null)
			{
				GlyphTextControl[] array = titleControls;
				foreach (GlyphTextControl titleControl in array)
				{
					titleControl.MouseUp -= OnItemMouseUp;
				}
			}
			if (valueLabels != null)
			{
				Label[] array2 = valueLabels;
				foreach (Label label in array2)
				{
					label.MouseUp -= OnItemMouseUp;
				}
			}
			SizeChanged -= OnSizeChanged;
			base.DataContext = null;
		}

		public void OnSelectionChanged(int index)
		{
		}

		/// <summary>
		/// A header equal to one particular localized string is ignored, and so is any click while
		/// nothing is selected.
		/// </summary>
		private void OnUnitMenuClick(object sender, RoutedEventArgs e)
		{
			if (selectedIndex < 0)
			{
				return;
			}
			MenuItem menuItem = e.OriginalSource as MenuItem;
			if (menuItem != null && menuItem.Header != null && menuItem.Header.ToString() != Localizer.vqk(2071443280))
			{
				MeasurementSetting setting = settings[selectedIndex];
				if (setting != null)
				{
					// The new unit string is stored on the shared setting object, so SaveConfig
					// and later rebuilds see it.
					setting.targetUnitStr = menuItem.Header.ToString();
					// The title is rebuilt from itemName, falling back to the display name when it
					// is blank, as the initial title does.
					MeasurementInfo info = MainWindow2.GetTune().blrf(setting.measurementName);
					string titleName = (!string.IsNullOrWhiteSpace(setting.itemName)) ? setting.itemName : ((info != null) ? info.DisplayName : (MainWindow2.GetWorkspace().bmmh(setting.measurementName) ? MainWindow2.GetWorkspace().aizb(setting.measurementName) : string.Empty));
					titleControls[selectedIndex].beal = titleName + Localizer.vqk(2071177577) + setting.targetUnitStr + Localizer.vqk(2071176132);
					try
					{
						// Any exception while redrawing the title is caught and discarded, so the
						// unit change still goes ahead.
						titleControls[selectedIndex].Redraw();
					}
					catch
					{
					}
					if (!string.IsNullOrWhiteSpace(setting.targetUnitStr))
					{
						int index = selectedIndex;
						// Unlike InitializeControls, this resolves the unit with convertDistToUS
						// set to false and does not fall back to the source unit.
						targetUnits[index] = UnitConverter.abpj(setting.targetUnitStr, convertDistToUS: false);
						// The value label is refreshed at once from the current snapshot, when
						// there is one, using the same two branches as UpdateCursorAndValues.
						if (currentSnapshot != null && currentSnapshot.aywz != null)
						{
							string content = ((!MainWindow2.GetWorkspace().bmmh(settings[index].measurementName)) ? MainWindow2.GetWorkspace().aizb(settings[index].measurementName, currentSnapshot.aywz.bbee, returnUnitSymbol: false, sourceUnits[index], targetUnits[index], formatStrings[index]) : MainWindow2.GetWorkspace().aizb(settings[index].measurementName, currentSnapshot.aywz.bbeg, returnUnitSymbol: true, sourceUnits[index], targetUnits[index], formatStrings[index]));
							valueLabels[index].Content = content;
						}
					}
					SaveConfig(setting, saveConfig: true, forceCurrentUnit: false, null, null);
				}
				// Scale labels, traces and values are rebuilt even when the selected setting is
				// null.
				UpdateScaleLabels();
				RebuildGraphSeries();
				UpdateCursorAndValues();
			}
		}

		private void OnIncreaseDecimalsClick(object sender, RoutedEventArgs e)
		{
			if (selectedIndex < 0)
			{
				return;
			}
			// Decimals can grow without bound here. The decrease handler stops at 0.
			MeasurementSetting setting = settings[selectedIndex];
			if (setting != null)
			{
				MeasurementSetting setting2 = setting;
				setting2.decimals = setting2.decimals + 1;
				UpdateScaleLabels();
				SaveConfig(setting, saveConfig: true, forceCurrentUnit: false, null, null);
			}
		}

		private void OnDecreaseDecimalsClick(object sender, RoutedEventArgs e)
		{
			if (selectedIndex < 0)
			{
				return;
			}
			MeasurementSetting setting = settings[selectedIndex];
			if (setting != null && setting.decimals > 0)
			{
				MeasurementSetting setting2 = setting;
				setting2.decimals = setting2.decimals - 1;
				UpdateScaleLabels();
				SaveConfig(setting, saveConfig: true, forceCurrentUnit: false, null, null);
			}
		}

		/// <summary>
		/// Does nothing when the current layout group is Dynamic or setting is null. The config is
		/// keyed by layoutPrefix, a localized separator and the measurement name.
		/// </summary>
		private void SaveConfig(MeasurementSetting setting, bool saveConfig, bool forceCurrentUnit, string layoutGroupType, string tabName)
		{
			if (MainWindow2.GetLayout().blkp() == LayoutGroupKind.Dynamic || setting == null)
			{
				return;
			}
			string text = setting.targetUnitStr;
			// forceCurrentUnit re-resolves the unit string through abpj with the user's
			// DefaultUnitType and stores the resulting unit's text instead of the raw string.
			if (forceCurrentUnit)
			{
				text = UnitConverter.abpj(setting.targetUnitStr, convertDistToUS: false, MainWindow2.GetUserPreferences().DefaultUnitType).__n1ebdec4178d269971a41c35e();
			}
			LayoutParameterConfig config = new LayoutParameterConfig
			{
				LayoutGroupType = (string.IsNullOrWhiteSpace(layoutGroupType) ? MainWindow2.GetLayout().blkp() : ((LayoutGroupKind)Enum.Parse(typeof(LayoutGroupKind), layoutGroupType))),
				TabName = (string.IsNullOrWhiteSpace(tabName) ? MainWindow2.GetLayout().zhn().Name : tabName),
				ParameterName = layoutPrefix + Localizer.vqk(2071444434) + setting.measurementName,
				UnitSymbol = text,
				Decimals = setting.decimals,
				Label = setting.itemName,
				MinValue = setting.minRange,
				MaxValue = setting.maxRange,
				Color = setting.color
			};
			MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(config, false);
			// The config is always added or updated in memory. The file is written only when
			// saveConfig is true.
			if (saveConfig)
			{
				MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
			}
		}

		/// <summary>
		/// Each setting is stored with the file write deferred, and the file is written once at the
		/// end when save is true, instead of once per measurement.
		/// </summary>
		public void SaveAllConfigs(bool save, bool applyDefaults, string layoutGroupType, string tabName)
		{
			MeasurementSetting setting = null;
			foreach (MeasurementSetting item in settings)
			{
				setting = item;
				SaveConfig(setting, saveConfig: false, forceCurrentUnit: true, layoutGroupType, tabName);
			}
			if (save)
			{
				MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
			}
		}

		private void OnIntervalMenuClick(object sender, RoutedEventArgs e)
		{
			if (selectedIndex >= 0)
			{
				// The interval comes from the Tag of the menu item that raised the event, which
				// must be a string holding an integer.
				int interval = int.Parse((string)((MenuItem)e.Source).Tag);
				MenuItem menuItem = e.OriginalSource as MenuItem;
				if (menuItem != null && menuItem.Header != null)
				{
					// The interval is applied to the logging channel, if one exists, and to the
					// channel settings, and the channels are then refreshed. Any exception along
					// the way is caught and discarded.
					try
					{
						MeasurementSetting setting = settings[selectedIndex];
						MeasurementSetting setting2 = setting;
						if (setting2 != null)
						{
							LoggingChannel channel = MainWindow2.GetLayout().loggingChannelManager.oeb(setting2.measurementName);
							if (channel != null)
							{
								channel.loggingIntervalMs = interval;
							}
							ChannelSettingsControl.SetIntervalForChannel(setting2.measurementName, interval);
							MainWindow2.GetInstance().RefreshLoggingChannels();
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Starts from an all-false array on every call. A channel whose interval is not in
		/// intervals leaves all flags false and the menu header unchanged.
		/// </summary>
		private void UpdatePollingIntervals(string measurementName)
		{
			PollingIntervalBools = new bool[7];
			if (string.IsNullOrWhiteSpace(measurementName))
			{
				return;
			}
			LoggingChannel channel = MainWindow2.GetLayout().loggingChannelManager.oeb(measurementName);
			if (channel != null && intervals.Contains(channel.loggingIntervalMs))
			{
				int index = intervals.IndexOf(channel.loggingIntervalMs);
				PollingIntervalBools[index] = true;
				if (intervalLabels.ContainsKey(channel.loggingIntervalMs))
				{
					intervalMenuItem.Header = Localizer.vqk(2071439888) + intervalLabels[channel.loggingIntervalMs];
				}
				else
				{
					intervalMenuItem.Header = Localizer.vqk(2071439977);
				}
				OnPropertyChanged(Localizer.vqk(2071444139));
			}
		}

		public void OnVisibilityChanged(bool visible)
		{
		}

		/// <summary>
		/// The change notification is raised before the selection check so the bound visibility
		/// refreshes even when nothing is selected.
		/// </summary>
		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			OnPropertyChanged(Localizer.vqk(2071442240));
			if (selectedIndex < 0)
			{
				return;
			}
			MeasurementSetting setting = settings[selectedIndex];
			if (setting != null)
			{
				if (setting.possibleUnits != null && setting.possibleUnits.Any())
				{
					// A list holding a single empty string is treated the same as no units, which
					// hides the units menu.
					if (setting.possibleUnits.Count == 1 && setting.possibleUnits.FirstOrDefault() == string.Empty)
					{
						Units = new List<string>();
					}
					else
					{
						Units = setting.possibleUnits;
					}
				}
				else
				{
					Units = new List<string>();
				}
				UpdatePollingIntervals(setting.measurementName);
			}
			else
			{
				Units = new List<string>();
			}
		}

		/// <summary>
		/// Returns false when the selection is out of range, the setting is null, blrf finds no
		/// measurement, or the measurement's mode is TAB_VERB.
		/// </summary>
		private bool CanChangeDecimals()
		{
			if (selectedIndex < 0 || selectedIndex >= settings.Count)
			{
				return false;
			}
			MeasurementSetting setting = settings[selectedIndex];
			if (setting != null)
			{
				MeasurementInfo info = MainWindow2.GetTune().blrf(setting.measurementName);
				if (info != null)
				{
					return info.biqo.biuf != InterpolationMode.TAB_VERB;
				}
				return false;
			}
			return false;
		}

		public HitTester.LayoutMode GetViewMode()
		{
			return HitTester.LayoutMode.bmh;
		}

		public void OnSettingsChanged(string layoutGroupType = null, string tabName = null)
		{
		}
	}
}
