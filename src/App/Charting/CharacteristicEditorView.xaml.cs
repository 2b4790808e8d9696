/*
 * Hosts an editor for a list of tune characteristics that shows the selected one as a table, a
 * curve, a 3-D surface graph, a histogram, or the table split with one of the others. Entries come
 * either from a JSON state, with views built after the control has loaded, or from a layout
 * editor's parameters, with views built at once. ShowEntry builds one entry's views,
 * SetDisplayMode places them in the panel and sets the minimum size, and ArrangeViews divides the
 * space by the entry's split ratios. Mode, split, decimal and histogram changes are written back
 * to the entries and saved as predefined layout configuration. Values passed through SetChildValue
 * move a marker over the table and the surface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace App.Charting
{
	public sealed partial class CharacteristicEditorView : UserControl, IChartHost
	{
		/// <summary>
		/// One ChartItem per characteristic. The item at selectedIndex drives every view and is
		/// changed in place by mode, split and decimal edits. Many methods index it at
		/// selectedIndex without a range or null check, so it must hold the selected entry.
		/// </summary>
		private List<ChartItem> entries;

		/// <summary>
		/// Position in entries of the shown entry. It is set by ShowEntry, by the JSON state and by
		/// a predefined config marked IsSelected.
		/// </summary>
		private int selectedIndex;

		/// <summary>
		/// HandleAdjustCommand changes the decimal count only while this is DataMode.Default. Every
		/// shown path that sets it sets Default.
		/// </summary>
		private DataMode roundingMode;

		/// <summary>
		/// Table view of the selected characteristic. It is built whenever the characteristic is
		/// found, and most operations act on it.
		/// </summary>
		private HeatmapView tableView;

		/// <summary>
		/// Surface graph view, built only when the characteristic has exactly two axes.
		/// </summary>
		private SurfaceView graphView;

		/// <summary>
		/// Curve view, built only when the characteristic has at least one axis.
		/// </summary>
		private SpectrumPlot curveView;

		/// <summary>
		/// Histogram view, built only when the characteristic has an axis and the entry names a
		/// histogram measurement.
		/// </summary>
		private HeatmapView2 histogramView;

		/// <summary>
		/// Returned as the title through IChartHost.GetTitle.
		/// </summary>
		private string pendingText;

		/// <summary>
		/// True only when the shown characteristic has two axes. ShowGraph changes nothing while it
		/// is false.
		/// </summary>
		private bool isGraphAvailable;

		/// <summary>
		/// Smallest size ArrangeViews allows. SetDisplayMode replaces these defaults with the shown
		/// views' minimums, summed along the split direction.
		/// </summary>
		private double minimumWidth = 300.0;

		private double minimumHeight = 100.0;

		/// <summary>
		/// Pane sizes from the last ArrangeViews, in control coordinates. tableWidth and
		/// tableHeight also mark where the 4-pixel splitter band starts, for hit testing and
		/// dragging.
		/// </summary>
		private double tableWidth;

		private double curveWidth;

		private double graphWidth;

		private double tableHeight;

		private double curveHeight;

		private double graphHeight;

		private double histogramHeight;

		private double histogramWidth;

		/// <summary>
		/// Set when a left click lands on the splitter band. OnSplitterMouseMove ignores moves
		/// while it is false.
		/// </summary>
		private bool isDraggingSplitter;

		/// <summary>
		/// Characteristic whose axes map sample values onto the table. LoadAxisCalculators leaves
		/// it null when the axes can't be used, and OnValueChanged then does nothing.
		/// </summary>
		private Characteristic2 characteristic;

		/// <summary>
		/// Converter for the first axis's measurement into the table's primary unit prefix. It is
		/// null when the measurement is not found.
		/// </summary>
		private Calculator primaryCalculator;

		/// <summary>
		/// Converter for the second axis into the table's secondary unit prefix. It is set only for
		/// two-axis characteristics.
		/// </summary>
		private Calculator secondaryCalculator;

		/// <summary>
		/// View that receives forwarded key presses. UpdateActiveView and the table or histogram
		/// Activated events set it, and DetachViews clears it.
		/// </summary>
		private IChartHost activeView;

		/// <summary>
		/// ApplyModeAction reads these two flags to choose the view a plain Table entry is split
		/// with: this one picks the surface graph, preferVerticalSplit the curve.
		/// </summary>
		private bool preferHorizontalSplit;

		private bool preferVerticalSplit;

		/// <summary>
		/// Tune that views are built from and that live-tuning state is looked up in. ApplyData
		/// replaces it.
		/// </summary>
		private Tune tune;

		/// <summary>
		/// Restores entries and the selected index from JSON written by Serialize. The views are
		/// built later, in InitializeViews, so the placeholder stays visible until then.
		/// </summary>
		public CharacteristicEditorView(string serializedState)
		{
			InitializeComponent();
			tune = MainWindow2.GetInstance().GetDisplayedTune();
			placeholderText.Visibility = Visibility.Visible;
			// JsonSerializer throws here on a null or malformed string.
			EditorState editorState = JsonSerializer.Deserialize<EditorState>(serializedState, JsonOptions.SerializerOptions);
			SetEntries(editorState.characteristicEditorEntries);
			SetSelectedIndex(editorState.SelectedParameterNr);
			// Building waits for Loaded; OnLoaded then queues InitializeViews at input priority.
			base.Loaded += OnLoaded;
		}

		/// <summary>
		/// Builds entry 0 at once from the layout editor's parameters. ShowEntry wires no handlers
		/// for the first views, so they are hooked here, and Detach removes them.
		/// </summary>
		public CharacteristicEditorView(LayoutEditorWindow layoutEditor)
		{
			InitializeComponent();
			tune = MainWindow2.GetInstance().GetDisplayedTune();
			// ToList gives the editor its own list, but the ChartItem objects in it are the layout
			// editor's. Mode, split and decimal changes made here are therefore seen on those
			// objects.
			SetEntries(layoutEditor.Parameters.ToList());
			SetRoundingMode(DataMode.Default);
			// Entry 0 must exist. An empty parameter list makes the indexing in ShowEntry throw.
			ShowEntry(0);
			if (GetTableView() != null)
			{
				GetTableView().Activated += OnTableActivated;
				GetTableView().LabelChanged += OnTableLabelChanged;
				GetTableView().ValueGrid.SelectionChanged += OnTableSelectionChanged;
			}
			if (GetHistogramView() != null)
			{
				GetHistogramView().Activated += OnHistogramActivated;
				GetHistogramView().ValueGrid.SelectionChanged += OnHistogramSelectionChanged;
			}
			MainWindow2.GetInstance().RefreshLoggingChannels();
			// Fits the table's columns to its cells once it is built. The null check covers an
			// entry whose characteristic is not in the tune.
			GetTableView()?.ValueGrid.FitWidthToCells();
		}

		#region IChartHost
		/// <summary>
		/// Each IChartHost member forwards to an editor method. Bounds go to ArrangeViews, values
		/// to OnValueChanged, and keys, text and gestures to the Handle methods. SetSelected goes
		/// to SetReadOnly, and the explicit SetSelectedIndex goes to SelectEntry with its range
		/// check.
		/// </summary>
		public string GetTitle() => GetPendingText();
		public void SetTitle(string title) => SetPendingText(title);
		public void SetBounds(double left, double top, double width, double height) => ArrangeViews(left, top, width, height);
		public void SetChildValue(object value) => OnValueChanged(value);
		public string[] GetChildUnitNames() => GetCharacteristicNames();
		public string[] GetLabelKeys() => GetMeasurementNames();
		public LayoutKind GetLayoutKind() => GetLayoutMode();
		public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => HandleKeyDown(sender, e);
		public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => HandleTextInput(sender, e);
		public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => HandleAdjustCommand(args, value);
		void IChartHost.SetSelectedIndex(int index) => SelectEntry(index);
		public void SetSelected(bool selected) => SetReadOnly(selected);
		public HitTester.LayoutMode GetViewMode() => HitTest();
		public void Reload(string first, string second) => RefreshUnits(first, second);
		#endregion

		public LayoutKind GetLayoutMode()
		{
			return LayoutKind.CharacteristicEditor;
		}

		/// <summary>
		/// Collects the measurement names the entries need. For each entry it adds the histogram
		/// measurement if the tune knows it, then the axis measurements when there are one or two
		/// axes and none is named "0". Characteristics with more than two axes add nothing, and
		/// names are not deduplicated. An entry with histogram measurement H and axes A and B gives
		/// H, A, B. Lookups use MainWindow2.GetTune(), not the editor's tune field.
		/// </summary>
		public string[] GetMeasurementNames()
		{
			if (GetEntries() == null)
			{
				return Array.Empty<string>();
			}
			List<string> list = new List<string>();
			for (int i = 0; i < GetEntries().Count; i++)
			{
				Characteristic2 entryCharacteristic = MainWindow2.GetTune().FindCharacteristic(GetEntries()[i].characteristicName);
				if (!string.IsNullOrWhiteSpace(GetEntries()[i].HistogramMeasurementName))
				{
					if (MainWindow2.GetTune().FindMeasurement(GetEntries()[i].HistogramMeasurementName) != null)
					{
						list.Add(GetEntries()[i].HistogramMeasurementName);
					}
				}
				if (entryCharacteristic != null && entryCharacteristic.Axes != null && entryCharacteristic.Axes.Count != 0)
				{
					if (entryCharacteristic.Axes.Count == 1 && entryCharacteristic.Axes[0].MeasurementName != "0")
					{
						list.Add(entryCharacteristic.Axes[0].MeasurementName);
					}
					if (entryCharacteristic.Axes.Count == 2 && entryCharacteristic.Axes[0].MeasurementName != "0" && entryCharacteristic.Axes[1].MeasurementName != "0")
					{
						list.Add(entryCharacteristic.Axes[0].MeasurementName);
						list.Add(entryCharacteristic.Axes[1].MeasurementName);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Returns each entry's characteristic name in entry order, including names the tune lacks.
		/// It returns an empty array when entries is null.
		/// </summary>
		public string[] GetCharacteristicNames()
		{
			if (GetEntries() == null)
			{
				return Array.Empty<string>();
			}
			return (from entry in GetEntries()
			select entry.characteristicName).ToArray();
		}

		public double GetMinimumHeight()
		{
			return minimumHeight;
		}

		public double GetMinimumWidth()
		{
			return minimumWidth;
		}

		public string GetPendingText()
		{
			return pendingText;
		}

		public void SetPendingText(string value)
		{
		}

		public List<ChartItem> GetEntries()
		{
			return entries;
		}

		private void SetEntries(List<ChartItem> value)
		{
			entries = value;
		}

		public int SelectedIndex()
		{
			return selectedIndex;
		}

		private void SetSelectedIndex(int value)
		{
			selectedIndex = value;
		}

		public DataMode GetRoundingMode()
		{
			return roundingMode;
		}

		private void SetRoundingMode(DataMode value)
		{
			roundingMode = value;
		}

		public HeatmapView GetTableView()
		{
			return tableView;
		}

		private void SetTableView(HeatmapView value)
		{
			tableView = value;
		}

		public SurfaceView GetGraphView()
		{
			return graphView;
		}

		private void SetGraphView(SurfaceView value)
		{
			graphView = value;
		}

		public SpectrumPlot GetCurveView()
		{
			return curveView;
		}

		private void SetCurveView(SpectrumPlot value)
		{
			curveView = value;
		}

		public HeatmapView2 GetHistogramView()
		{
			return histogramView;
		}

		private void SetHistogramView(HeatmapView2 value)
		{
			histogramView = value;
		}

		/// <summary>
		/// Queues InitializeViews at input priority, so it runs after queued dispatcher work of
		/// higher priority such as rendering. Detach removes this handler.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			base.Dispatcher.BeginInvoke((Action)InitializeViews, DispatcherPriority.Input);
		}

		/// <summary>
		/// Switches to a new tune. The placeholder shows, and ReloadViews rebuilds the selected
		/// entry's views from newTune at input priority. Entries keep their settings; only the
		/// views are rebuilt.
		/// </summary>
		public void ApplyData(Tune newTune)
		{
			busyText.Visibility = Visibility.Collapsed;
			placeholderText.Visibility = Visibility.Visible;
			tune = newTune;
			base.Dispatcher.BeginInvoke((Action)ReloadViews, DispatcherPriority.Input);
		}

		/// <summary>
		/// Overwrites each item's units, decimals, histogram settings, split ratios, display mode
		/// and camera values with the predefined config stored for the current layout group, tab
		/// and characteristic. Items with no stored config are skipped. Nothing happens without a
		/// layout or selected tab, for a Dynamic group, or when there are no items. An item whose
		/// config has IsSelected becomes the selected index; when several do, the last one wins.
		/// </summary>
		private void ApplyPredefinedConfig(IEnumerable<ChartItem> items)
		{
			if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetSelectedTab() == null || MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic || items == null || !items.Any())
			{
				return;
			}
			foreach (ChartItem item in items)
			{
				LayoutParameterConfig3 predefinedLayoutParameterConfig = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<LayoutParameterConfig3>(MainWindow2.GetLayout().GetGroupKind(), MainWindow2.GetLayout().GetSelectedTab().Name, item.characteristicName);
				if (predefinedLayoutParameterConfig == null)
				{
					continue;
				}
				item.targetUnitStr = predefinedLayoutParameterConfig.UnitSymbol;
				item.decimals = predefinedLayoutParameterConfig.Decimals;
				item.primaryAxisUnitStr = predefinedLayoutParameterConfig.PrimaryAxisUnit;
				item.primaryAxisDecimals = predefinedLayoutParameterConfig.PrimaryAxisDecimals;
				item.secondaryAxisUnitStr = predefinedLayoutParameterConfig.SecondaryAxisUnit;
				item.secondaryAxisDecimals = predefinedLayoutParameterConfig.SecondaryAxisDecimals;
				item.HistogramMeasurementName = predefinedLayoutParameterConfig.HistogramMeasurement;
				item.HistogramTargetUnitStr = predefinedLayoutParameterConfig.HistogramUnit;
				item.HistogramDecimals = predefinedLayoutParameterConfig.HistogramDecimals;
				item.HistogramOperationType = predefinedLayoutParameterConfig.HistogramOperationType;
				item.ShowZoomDataOnly = predefinedLayoutParameterConfig.HistogramShowZoomDataOnly;
				item.HorizontalSplitPosition = predefinedLayoutParameterConfig.HorizontalSplitPosition;
				item.VerticalSplitPosition = predefinedLayoutParameterConfig.VerticalSplitPosition;
				item.DisplayMode = predefinedLayoutParameterConfig.DisplayMode;
				item.GraphViewerCameraPosition = predefinedLayoutParameterConfig.GraphViewerCameraPosition;
				item.GraphViewerHorizontalAngle = predefinedLayoutParameterConfig.GraphViewerHorizontalAngle;
				item.GraphViewerVerticalAngle = predefinedLayoutParameterConfig.GraphViewerVerticalAngle;
				if (predefinedLayoutParameterConfig.IsSelected)
				{
					SetSelectedIndex(items.ToList().IndexOf(item));
				}
			}
		}

		/// <summary>
		/// Stores the mode on the selected entry, takes every view off the panel, then adds the
		/// views the mode needs and recomputes the minimum size. Split modes set the panel
		/// orientation, show the separator, and put the table first and the other view last. Single
		/// modes hide the separator and keep the orientation. If a needed view is null, nothing is
		/// added and the previous minimums stay. Afterwards the grids are refitted and the key
		/// target is chosen again.
		/// </summary>
		private void SetDisplayMode(ChartDisplayStyle displayMode)
		{
			GetEntries()[SelectedIndex()].DisplayMode = displayMode;
			if (contentPanel.Children.Contains(GetTableView()))
			{
				contentPanel.Children.Remove(GetTableView());
			}
			if (contentPanel.Children.Contains(GetGraphView()))
			{
				contentPanel.Children.Remove(GetGraphView());
			}
			if (contentPanel.Children.Contains(GetCurveView()))
			{
				contentPanel.Children.Remove(GetCurveView());
			}
			if (contentPanel.Children.Contains(GetHistogramView()))
			{
				contentPanel.Children.Remove(GetHistogramView());
			}
			switch (displayMode)
			{
			case ChartDisplayStyle.Table:
				if (GetTableView() != null)
				{
					splitSeparator.Visibility = Visibility.Collapsed;
					contentPanel.Children.Add(GetTableView());
					minimumWidth = GetTableView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.Graph2d:
				if (GetGraphView() != null)
				{
					splitSeparator.Visibility = Visibility.Collapsed;
					contentPanel.Children.Add(GetGraphView());
					minimumWidth = GetGraphView().GetMinimumWidth();
					minimumHeight = GetGraphView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.Curve:
				if (GetCurveView() != null)
				{
					splitSeparator.Visibility = Visibility.Collapsed;
					contentPanel.Children.Add(GetCurveView());
					minimumWidth = GetCurveView().GetMinimumWidth();
					minimumHeight = GetCurveView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.Histogram:
				if (GetHistogramView() != null)
				{
					splitSeparator.Visibility = Visibility.Collapsed;
					contentPanel.Children.Add(GetHistogramView());
					minimumWidth = GetHistogramView().GetMinimumWidth();
					minimumHeight = GetHistogramView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndCurveH:
				if (GetTableView() != null && GetCurveView() != null)
				{
					contentPanel.Orientation = Orientation.Horizontal;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetCurveView());
					// Side by side, the minimum widths add up: a table needing 200 and a curve
					// needing 300 give 500. The minimum height is the table's.
					minimumWidth = GetTableView().GetMinimumWidth() + GetCurveView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndGraph2dH:
				if (GetTableView() != null && GetGraphView() != null)
				{
					contentPanel.Orientation = Orientation.Horizontal;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetGraphView());
					minimumWidth = GetTableView().GetMinimumWidth() + GetGraphView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndHistogramH:
				if (GetTableView() != null && GetHistogramView() != null)
				{
					contentPanel.Orientation = Orientation.Horizontal;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetHistogramView());
					minimumWidth = GetTableView().GetMinimumWidth() + GetHistogramView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndCurveV:
				if (GetTableView() != null && GetCurveView() != null)
				{
					contentPanel.Orientation = Orientation.Vertical;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetCurveView());
					// Stacked, the heights add up instead and the width is the table's.
					minimumWidth = GetTableView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight() + GetCurveView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndGraph2dV:
				if (GetTableView() != null && GetGraphView() != null)
				{
					contentPanel.Orientation = Orientation.Vertical;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetGraphView());
					minimumWidth = GetTableView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight() + GetGraphView().GetMinimumHeight();
				}
				break;
			case ChartDisplayStyle.TableAndHistogramV:
				if (GetTableView() != null && GetHistogramView() != null)
				{
					contentPanel.Orientation = Orientation.Vertical;
					splitSeparator.Visibility = Visibility.Visible;
					contentPanel.Children.Insert(0, GetTableView());
					contentPanel.Children.Add(GetHistogramView());
					minimumWidth = GetTableView().GetMinimumWidth();
					minimumHeight = GetTableView().GetMinimumHeight() + GetHistogramView().GetMinimumHeight();
				}
				break;
			}
			// Forces a layout pass now, before the host's saved bounds are applied again and the
			// grids are refitted.
			contentPanel.UpdateLayout();
			// When an enclosing host is found, its saved position and size are applied again with
			// the new minimums in place.
			ChildControlHost host = FontHelper.FindHost(this);
			if (host != null)
			{
				host.SetBounds(host.SavedLeft, host.SavedTop, host.SavedWidth, host.SavedHeight);
			}
			GetTableView()?.ValueGrid?.FitWidthToCells();
			GetHistogramView()?.ValueGrid?.FitWidthToCells();
			UpdateActiveView();
		}

		/// <summary>
		/// Picks the view that receives keys for the current mode. The histogram, curve or surface
		/// is picked in its single mode; the table is picked otherwise, which covers Table and
		/// every split mode. Picking the histogram clears the table grid's selection, and picking
		/// the table clears the histogram grid's selection.
		/// </summary>
		private void UpdateActiveView()
		{
			if (GetEntries()[SelectedIndex()].DisplayMode == ChartDisplayStyle.Histogram)
			{
				GetTableView()?.ValueGrid?.ClearSelection(true);
				activeView = GetHistogramView();
				return;
			}
			if (GetEntries()[SelectedIndex()].DisplayMode == ChartDisplayStyle.Curve)
			{
				activeView = GetCurveView();
				return;
			}
			if (GetEntries()[SelectedIndex()].DisplayMode == ChartDisplayStyle.Graph2d)
			{
				activeView = GetGraphView();
				return;
			}
			GetHistogramView()?.ValueGrid?.ClearSelection(true);
			activeView = GetTableView();
		}

		/// <summary>
		/// Maps a toolbar action to a new display mode for the selected entry, then saves all
		/// entries. Each check reads entry after earlier checks may have changed it through
		/// SetDisplayMode. Because entry is the same object, a mode set by one check matches none
		/// of the later ones. SplitHorizontal on TableAndCurveV gives TableAndCurveH, and on Curve
		/// it also gives TableAndCurveH.
		/// </summary>
		public void ApplyModeAction(ModeAction action)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			switch (action)
			{
			// Leaves single-view modes as they are and turns any split mode into Table.
			case ModeAction.TableOnly:
				if (entry.DisplayMode != ChartDisplayStyle.Table && entry.DisplayMode != ChartDisplayStyle.Curve && entry.DisplayMode != ChartDisplayStyle.Graph2d && entry.DisplayMode != ChartDisplayStyle.Histogram)
				{
					SetDisplayMode(ChartDisplayStyle.Table);
				}
				break;
			// Flips a vertical split to its horizontal form, or pairs a single curve, surface or
			// histogram with the table. A plain Table is split only when one of the prefer flags
			// is set.
			case ModeAction.SplitHorizontal:
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dV)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndCurveV)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndHistogramV)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Table && preferHorizontalSplit)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Table && preferVerticalSplit)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Curve)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Graph2d)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Histogram)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramH);
				}
				break;
			// Mirrors SplitHorizontal toward the vertical forms.
			case ModeAction.SplitVertical:
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dH)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndCurveH)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndHistogramH)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Table && preferHorizontalSplit)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Table && preferVerticalSplit)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Curve)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Graph2d)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dV);
				}
				if (entry.DisplayMode == ChartDisplayStyle.Histogram)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramV);
				}
				break;
			// Changes only a single curve, surface or histogram back to Table; split modes stay.
			case ModeAction.ShowTable:
				if (entry.DisplayMode == ChartDisplayStyle.Curve || entry.DisplayMode == ChartDisplayStyle.Graph2d || entry.DisplayMode == ChartDisplayStyle.Histogram)
				{
					SetDisplayMode(ChartDisplayStyle.Table);
				}
				break;
			// Swaps the other single view, or the non-table half of a split, for the surface
			// graph, but only when the characteristic has two axes.
			case ModeAction.ShowGraph:
				if (isGraphAvailable && (entry.DisplayMode == ChartDisplayStyle.Curve || entry.DisplayMode == ChartDisplayStyle.Table || entry.DisplayMode == ChartDisplayStyle.Histogram))
				{
					SetDisplayMode(ChartDisplayStyle.Graph2d);
				}
				if (isGraphAvailable && (entry.DisplayMode == ChartDisplayStyle.TableAndCurveH || entry.DisplayMode == ChartDisplayStyle.TableAndHistogramH))
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dH);
				}
				if (isGraphAvailable && (entry.DisplayMode == ChartDisplayStyle.TableAndCurveV || entry.DisplayMode == ChartDisplayStyle.TableAndHistogramV))
				{
					SetDisplayMode(ChartDisplayStyle.TableAndGraph2dV);
				}
				break;
			// ShowCurve and ShowHistogram follow the same pattern without an availability check.
			// SetDisplayMode adds no view when the one it needs is null.
			case ModeAction.ShowCurve:
				if (entry.DisplayMode == ChartDisplayStyle.Graph2d || entry.DisplayMode == ChartDisplayStyle.Table || entry.DisplayMode == ChartDisplayStyle.Histogram)
				{
					SetDisplayMode(ChartDisplayStyle.Curve);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dH || entry.DisplayMode == ChartDisplayStyle.TableAndHistogramH)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dV || entry.DisplayMode == ChartDisplayStyle.TableAndHistogramV)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndCurveV);
				}
				break;
			case ModeAction.ShowHistogram:
				if (entry.DisplayMode == ChartDisplayStyle.Graph2d || entry.DisplayMode == ChartDisplayStyle.Table || entry.DisplayMode == ChartDisplayStyle.Curve)
				{
					SetDisplayMode(ChartDisplayStyle.Histogram);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dH || entry.DisplayMode == ChartDisplayStyle.TableAndCurveH)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramH);
				}
				if (entry.DisplayMode == ChartDisplayStyle.TableAndGraph2dV || entry.DisplayMode == ChartDisplayStyle.TableAndCurveV)
				{
					SetDisplayMode(ChartDisplayStyle.TableAndHistogramV);
				}
				break;
			}
			// Saves every entry, not only the selected one, so a config is written for each.
			SaveLayoutConfig(GetEntries(), addNewParameters: false);
		}

		/// <summary>
		/// Stores the operation on the selected entry, applies it to the histogram, refreshes the
		/// histogram and saves only that entry. The histogram view must exist; GetHistogramView()
		/// returns null otherwise and the call throws.
		/// </summary>
		public void SetHistogramOperation(HistogramOperation operation)
		{
			GetEntries()[SelectedIndex()].HistogramOperationType = operation;
			GetHistogramView().Aggregate(operation);
			GetHistogramView().RefreshAsync();
			SaveLayoutConfig(new List<ChartItem> { GetEntries()[SelectedIndex()] }, addNewParameters: false);
		}

		/// <summary>
		/// Same flow as SetHistogramOperation for the zoom-only flag, which reaches the view
		/// through UseAverage.
		/// </summary>
		public void SetZoomDataOnly(bool value)
		{
			GetEntries()[SelectedIndex()].ShowZoomDataOnly = value;
			GetHistogramView().UseAverage(value);
			GetHistogramView().RefreshAsync();
			SaveLayoutConfig(new List<ChartItem> { GetEntries()[SelectedIndex()] }, addNewParameters: false);
		}

		/// <summary>
		/// In Table mode this calls CopyCells(false) on the table, and in Histogram mode
		/// CopyToClipboard on the histogram. Curve, Graph2d and every split mode do nothing.
		/// </summary>
		public void RefreshActiveView()
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (entry.DisplayMode == ChartDisplayStyle.Curve || entry.DisplayMode == ChartDisplayStyle.Graph2d)
			{
				return;
			}
			if (entry.DisplayMode == ChartDisplayStyle.Table)
			{
				GetTableView().CopyCells(false);
			}
			if (entry.DisplayMode == ChartDisplayStyle.Histogram)
			{
				GetHistogramView().CopyToClipboard();
			}
		}

		/// <summary>
		/// In Table and every split mode, sends the table an edit with CellOperation.None and null
		/// arguments. Single curve, surface and histogram modes skip it.
		/// </summary>
		public void ClearTableSelection()
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (entry.DisplayMode == ChartDisplayStyle.Curve || entry.DisplayMode == ChartDisplayStyle.Graph2d || entry.DisplayMode == ChartDisplayStyle.Histogram)
			{
				return;
			}
			GetTableView().ApplyEdit(CellOperation.None, null, null, null);
		}

		/// <summary>
		/// Runs only in modes that show the histogram. It calls CopyValues on the histogram, then
		/// applies the operation to the table with 0 and 0 as its index arguments. The table exists
		/// whenever the histogram does, because ShowEntry builds the table for every found
		/// characteristic.
		/// </summary>
		public void ApplyTableOperation(CellOperation operation)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (entry.DisplayMode != ChartDisplayStyle.Histogram && entry.DisplayMode != ChartDisplayStyle.TableAndHistogramV && entry.DisplayMode != ChartDisplayStyle.TableAndHistogramH)
			{
				return;
			}
			GetHistogramView().CopyValues();
			GetTableView().ApplyEdit(operation, 0, 0, null);
		}

		/// <summary>
		/// Same gate as ApplyTableOperation. The pair from GetMinimumIndex supplies the table
		/// edit's two index arguments, after the histogram's CopyToClipboard has run.
		/// </summary>
		public void ApplyHistogramOperation(CellOperation operation)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (entry.DisplayMode != ChartDisplayStyle.Histogram && entry.DisplayMode != ChartDisplayStyle.TableAndHistogramV && entry.DisplayMode != ChartDisplayStyle.TableAndHistogramH)
			{
				return;
			}
			KeyValuePair<int, int> keyValuePair = GetHistogramView().GetMinimumIndex();
			GetHistogramView().CopyToClipboard();
			GetTableView().ApplyEdit(operation, keyValuePair.Key, keyValuePair.Value, null);
		}

		/// <summary>
		/// In table/histogram splits, a non-empty histogram selection clears the table's selection,
		/// so the two grids don't both hold selected cells. An empty selection leaves the table
		/// alone.
		/// </summary>
		private void OnHistogramSelectionChanged(List<ValueCell> cells)
		{
			ChartDisplayStyle displayMode = GetEntries()[SelectedIndex()].DisplayMode;
			if ((displayMode == ChartDisplayStyle.TableAndHistogramH || displayMode == ChartDisplayStyle.TableAndHistogramV) && cells.Count > 0)
			{
				GetTableView().ValueGrid.ClearSelection(true);
			}
		}

		/// <summary>
		/// Keeps the split views in step with the table. In table/histogram splits, a non-empty
		/// selection clears the histogram's. In table/surface splits, selected cells go to the
		/// surface as (row, column) pairs, and an empty selection passes null to clear it. Other
		/// modes ignore the change.
		/// </summary>
		private void OnTableSelectionChanged(List<ValueCell> cells)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			ChartDisplayStyle displayMode = entry.DisplayMode;
			if ((displayMode == ChartDisplayStyle.TableAndHistogramV || displayMode == ChartDisplayStyle.TableAndHistogramH) && cells.Count > 0)
			{
				GetHistogramView().ValueGrid.ClearSelection(true);
				return;
			}
			displayMode = entry.DisplayMode;
			if ((displayMode == ChartDisplayStyle.TableAndGraph2dV || displayMode == ChartDisplayStyle.TableAndGraph2dH) && cells.Count > 0)
			{
				List<(int, int)> value = cells.Select((ValueCell cell) => (cell.Row, cell.Column)).ToList();
				GetGraphView().SetSelection(value);
			}
			else if ((displayMode == ChartDisplayStyle.TableAndGraph2dV || displayMode == ChartDisplayStyle.TableAndGraph2dH) && cells.Count == 0)
			{
				GetGraphView().SetSelection(null);
			}
		}

		/// <summary>
		/// The grid view activated last becomes the key target, replacing UpdateActiveView's choice
		/// in split modes.
		/// </summary>
		private void OnHistogramActivated(HeatmapView2 view)
		{
			activeView = view;
		}

		private void OnTableActivated(HeatmapView view)
		{
			activeView = view;
		}

		/// <summary>
		/// A label change in the table makes the surface, if any, refresh its decimal formats.
		/// </summary>
		private void OnTableLabelChanged(string label)
		{
			GetGraphView()?.UpdateDecimalFormats();
		}

		/// <summary>
		/// Shows the icon only when live tuning is on in the main window and the selected entry's
		/// characteristic, looked up in the editor's tune, is live-tunable. A missing entry or
		/// characteristic hides it.
		/// </summary>
		public void UpdateLiveTuningIcon()
		{
			if (GetEntries()[SelectedIndex()] == null)
			{
				liveTuningIcon.Visibility = Visibility.Collapsed;
				return;
			}
			Characteristic2 entryCharacteristic = tune.FindCharacteristic(GetEntries()[SelectedIndex()].characteristicName);
			if (MainWindow2.GetInstance().IsLiveTuningTurnedOn && entryCharacteristic != null)
			{
				liveTuningIcon.Visibility = (entryCharacteristic.IsLiveTunable ? Visibility.Visible : Visibility.Collapsed);
			}
			else
			{
				liveTuningIcon.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Mirrors the surface's selection into the table. The table's selection is cleared with
		/// false, then each (row, column) pair is selected; an empty collection only clears it.
		/// </summary>
		private void OnGraphSelectionChanged(IReadOnlyCollection<(int, int)> cells)
		{
			GetTableView().ValueGrid.ClearSelection(false);
			foreach (var cell in cells)
			{
				GetTableView().ValueGrid.SelectCell(cell.Item1, cell.Item2);
			}
		}

		/// <summary>
		/// Asks the table and curve to redraw, passing false, and the surface to recompute. Views
		/// that don't exist are skipped.
		/// </summary>
		public void ResetViews(string name)
		{
			if (GetTableView() != null)
			{
				GetTableView().RefreshView(false);
			}
			if (GetCurveView() != null)
			{
				GetCurveView().RequestRedraw(false);
			}
			GetGraphView()?.RecomputeSurface();
		}

		/// <summary>
		/// Prepares unit converters that turn logged axis values into table units. It returns false
		/// when the table's characteristic is missing, has no axes, has more than two, or has an
		/// unbound axis ("0"). If a measurement is not found, its calculator stays null. The
		/// two axes use the table's primary and secondary unit prefixes.
		/// </summary>
		private bool LoadAxisCalculators()
		{
			// Looked up in MainWindow2.GetTune() by the table's source name. The calculators are
			// reset first so a failed lookup leaves none from an earlier entry.
			characteristic = MainWindow2.GetTune().FindCharacteristic(GetTableView().SourceName);
			primaryCalculator = null;
			secondaryCalculator = null;
			if (characteristic == null)
			{
				return false;
			}
			// Clearing characteristic here is what makes OnValueChanged ignore samples for this
			// entry.
			if (characteristic == null || characteristic.Axes == null || characteristic.Axes.Count == 0 || characteristic.Axes.Count == 1 && characteristic.Axes[0].MeasurementName == "0" || (characteristic.Axes.Count == 2 && (characteristic.Axes[0].MeasurementName == "0" || characteristic.Axes[1].MeasurementName == "0")) || characteristic.Axes.Count > 2)
			{
				characteristic = null;
				return false;
			}
			if (characteristic.Axes.Count == 1)
			{
				string measurementName = characteristic.Axes[0].MeasurementName;
				MeasurementInfo measurement = MainWindow2.GetTune().FindMeasurement(measurementName);
				if (measurement != null)
				{
					// The source unit comes from the measurement's unit text, and the target is
					// the table's primary prefix.
					UnitDefinition sourceUnit = UnitConverter.Parse(measurement.Unit, true);
					UnitDefinition baseUnit = GetTableView().PrimaryUnitPrefix;
					primaryCalculator = new Calculator(measurement, sourceUnit, baseUnit);
				}
			}
			else if (characteristic.Axes.Count == 2)
			{
				string measurementName2 = characteristic.Axes[0].MeasurementName;
				MeasurementInfo measurement2 = MainWindow2.GetTune().FindMeasurement(measurementName2);
				if (measurement2 != null)
				{
					UnitDefinition sourceUnit2 = UnitConverter.Parse(measurement2.Unit, true);
					UnitDefinition baseUnit2 = GetTableView().PrimaryUnitPrefix;
					primaryCalculator = new Calculator(measurement2, sourceUnit2, baseUnit2);
				}
				string measurementName3 = characteristic.Axes[1].MeasurementName;
				MeasurementInfo measurement3 = MainWindow2.GetTune().FindMeasurement(measurementName3);
				if (measurement3 != null)
				{
					UnitDefinition sourceUnit3 = UnitConverter.Parse(measurement3.Unit, true);
					UnitDefinition baseUnit3 = GetTableView().SecondaryUnitPrefix;
					secondaryCalculator = new Calculator(measurement3, sourceUnit3, baseUnit3);
				}
			}
			else
			{
				primaryCalculator = null;
				secondaryCalculator = null;
			}
			return true;
		}

		/// <summary>
		/// Moves the table's hover marker to where a sample falls. It does so only while the table
		/// grid reports it is selecting and the axis calculators are loaded. One axis gives a
		/// marker with a null second coordinate. Two axes need both values, and then the surface's
		/// crosshair moves too. A channel missing from the logger leaves the marker where it was.
		/// </summary>
		public void OnValueChanged(object sample)
		{
			if (GetTableView() != null && GetTableView().ValueGrid != null && GetTableView().ValueGrid.GetIsSelecting() && characteristic != null)
			{
				// A sample of any other type makes this cast throw InvalidCastException.
				SignalData item = (SignalData)sample;
				if (characteristic.Axes.Count == 0 || primaryCalculator == null)
				{
					return;
				}
				if (characteristic.Axes.Count == 1)
				{
					double? num = ConvertChannelValue(primaryCalculator.GetMeasurement().Name, item.bbee, primaryCalculator.GetSourceUnit(), primaryCalculator.GetTargetUnit());
					if (num.HasValue)
					{
						GetTableView().ValueGrid.PositionHoverMarker(num, null);
					}
				}
				else
				{
					if (characteristic.Axes.Count != 2 || secondaryCalculator == null)
					{
						return;
					}
					double? num2 = ConvertChannelValue(primaryCalculator.GetMeasurement().Name, item.bbee, primaryCalculator.GetSourceUnit(), primaryCalculator.GetTargetUnit());
					double? num3 = ConvertChannelValue(secondaryCalculator.GetMeasurement().Name, item.bbee, secondaryCalculator.GetSourceUnit(), secondaryCalculator.GetTargetUnit());
					if (num2.HasValue && num3.HasValue)
					{
						GetTableView()?.ValueGrid.PositionHoverMarker(num2, num3);
						GetGraphView()?.UpdateCrosshair(num2, num3);
					}
				}
			}
		}

		/// <summary>
		/// Finds the channel's slot in the data logger's current channel layout and converts the
		/// value at that slot between the two units. A channel absent from the layout yields null.
		/// With ChannelIndex mapping the name to 3, values[3] is converted.
		/// </summary>
		private double? ConvertChannelValue(string channelName, double[] values, UnitDefinition from, UnitDefinition to)
		{
			Dictionary<string, int> channelIndices = MainWindow2.GetDataLogger().GetChannelLayout().ChannelIndex;
			if (!channelIndices.ContainsKey(channelName))
			{
				return null;
			}
			return UnitConverter.Convert(values[MainWindow2.GetDataLogger().GetChannelLayout().ChannelIndex[channelName]], from, to);
		}

		/// <summary>
		/// Clamps the requested size to the minimums, sets the control's size and sizes the shown
		/// views. Split modes give the first pane the length times the entry's split ratio, minus
		/// 2. The second pane gets the rest less the 4-pixel splitter, and each pane is raised to
		/// its minimum, with the second view's minimum applied last. Any exception is swallowed.
		/// </summary>
		public void ArrangeViews(double left, double top, double width, double height)
		{
			if (GetEntries() == null)
			{
				return;
			}
			ChartItem entry = GetEntries()[SelectedIndex()];
			try
			{
				if (width < minimumWidth)
				{
					width = minimumWidth;
				}
				if (height < minimumHeight)
				{
					height = minimumHeight;
				}
				Width = width;
				Height = height;
				switch (entry.DisplayMode)
				{
				// For an unmatched mode, the control's size is set but no view is sized.
				default:
					return;
				case ChartDisplayStyle.Table:
					if (GetTableView() == null)
					{
						return;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, width, height);
					return;
				case ChartDisplayStyle.Graph2d:
					if (GetGraphView() == null)
					{
						return;
					}
					GetGraphView().ResizeViewport(0.0, 0.0, width, height);
					return;
				case ChartDisplayStyle.Curve:
					if (GetCurveView() == null)
					{
						return;
					}
					GetCurveView().ResizeLayout(0.0, 0.0, width, height);
					return;
				case ChartDisplayStyle.Histogram:
					if (GetHistogramView() == null)
					{
						return;
					}
					GetHistogramView().ArrangeContent(0.0, 0.0, width, height);
					return;
				case ChartDisplayStyle.TableAndCurveH:
					if (GetTableView() == null || GetCurveView() == null)
					{
						return;
					}
					// With a width of 800 and a ratio of 0.5, tableWidth is 398 and curveWidth is
					// 800 - 398 - 4 = 398. With a curve minimum of 450, curveWidth becomes 450 and
					// tableWidth 346, even if that is below the table's minimum.
					tableWidth = width * GetEntries()[SelectedIndex()].HorizontalSplitPosition - 2.0;
					if (tableWidth < GetTableView().GetMinimumWidth())
					{
						tableWidth = GetTableView().GetMinimumWidth();
					}
					curveWidth = width - tableWidth - 4.0;
					if (curveWidth < GetCurveView().GetMinimumWidth())
					{
						curveWidth = GetCurveView().GetMinimumWidth();
						tableWidth = width - curveWidth - 4.0;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, tableWidth, height);
					GetCurveView().ResizeLayout(0.0, 0.0, curveWidth, height);
					return;
				case ChartDisplayStyle.TableAndGraph2dH:
					if (GetTableView() == null || GetGraphView() == null)
					{
						return;
					}
					tableWidth = width * GetEntries()[SelectedIndex()].HorizontalSplitPosition - 2.0;
					if (tableWidth < GetTableView().GetMinimumWidth())
					{
						tableWidth = GetTableView().GetMinimumWidth();
					}
					graphWidth = width - tableWidth - 4.0;
					if (graphWidth < GetGraphView().GetMinimumWidth())
					{
						graphWidth = GetGraphView().GetMinimumWidth();
						tableWidth = width - graphWidth - 4.0;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, tableWidth, height);
					GetGraphView().ResizeViewport(0.0, 0.0, graphWidth, height);
					return;
				case ChartDisplayStyle.TableAndHistogramH:
					if (GetTableView() == null || GetHistogramView() == null)
					{
						return;
					}
					tableWidth = width * GetEntries()[SelectedIndex()].HorizontalSplitPosition - 2.0;
					if (tableWidth < GetTableView().GetMinimumWidth())
					{
						tableWidth = GetTableView().GetMinimumWidth();
					}
					histogramWidth = width - tableWidth - 4.0;
					if (histogramWidth < GetHistogramView().GetMinimumWidth())
					{
						histogramWidth = GetHistogramView().GetMinimumWidth();
						tableWidth = width - histogramWidth - 4.0;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, tableWidth, height);
					GetHistogramView().ArrangeContent(0.0, 0.0, histogramWidth, height);
					return;
				case ChartDisplayStyle.TableAndCurveV:
					if (GetTableView() == null || GetCurveView() == null)
					{
						return;
					}
					// Stacked splits use the same arithmetic on the height, with
					// VerticalSplitPosition.
					tableHeight = height * GetEntries()[SelectedIndex()].VerticalSplitPosition - 2.0;
					if (tableHeight < GetTableView().GetMinimumHeight())
					{
						tableHeight = GetTableView().GetMinimumHeight();
					}
					curveHeight = height - tableHeight - 4.0;
					if (curveHeight < GetCurveView().GetMinimumHeight())
					{
						curveHeight = GetCurveView().GetMinimumHeight();
						tableHeight = height - curveHeight - 4.0;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, width, tableHeight);
					GetCurveView().ResizeLayout(0.0, 0.0, width, curveHeight);
					return;
				case ChartDisplayStyle.TableAndGraph2dV:
					if (GetTableView() == null || GetGraphView() == null)
					{
						return;
					}
					tableHeight = height * GetEntries()[SelectedIndex()].VerticalSplitPosition - 2.0;
					if (tableHeight < GetTableView().GetMinimumHeight())
					{
						tableHeight = GetTableView().GetMinimumHeight();
					}
					graphHeight = height - tableHeight - 4.0;
					if (graphHeight < GetGraphView().GetMinimumHeight())
					{
						graphHeight = GetGraphView().GetMinimumHeight();
						tableHeight = height - graphHeight - 4.0;
					}
					GetTableView().ArrangeLayout(0.0, 0.0, width, tableHeight);
					GetGraphView().ResizeViewport(0.0, 0.0, width, graphHeight);
					return;
				// TableAndHistogramV leaves the switch and is arranged by the code after it.
				case ChartDisplayStyle.TableAndHistogramV:
					break;
				}
				if (GetTableView() == null || GetHistogramView() == null)
				{
					return;
				}
				tableHeight = height * GetEntries()[SelectedIndex()].VerticalSplitPosition - 2.0;
				if (tableHeight < GetTableView().GetMinimumHeight())
				{
					tableHeight = GetTableView().GetMinimumHeight();
				}
				histogramHeight = height - tableHeight - 4.0;
				if (histogramHeight < GetHistogramView().GetMinimumHeight())
				{
					histogramHeight = GetHistogramView().GetMinimumHeight();
					tableHeight = height - histogramHeight - 4.0;
				}
				GetTableView().ArrangeLayout(0.0, 0.0, width, tableHeight);
				GetHistogramView().ArrangeContent(0.0, 0.0, width, histogramHeight);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the entries, the selected index and each existing view's own serialized state as
		/// EditorState JSON; a missing view gives a null field. The string constructor and
		/// RefreshUnits read it back.
		/// </summary>
		public string Serialize()
		{
			return JsonSerializer.Serialize(new EditorState
			{
				serializedTable = ((GetTableView() != null) ? GetTableView().Serialize() : null),
				serializedCurve = ((GetCurveView() != null) ? GetCurveView().Serialize() : null),
				serializedGraph = ((GetGraphView() != null) ? GetGraphView().Serialize() : null),
				serializedHistogram = ((GetHistogramView() != null) ? GetHistogramView().Serialize() : null),
				characteristicEditorEntries = GetEntries(),
				SelectedParameterNr = SelectedIndex()
			}, JsonOptions.SerializerOptions);
		}

		/// <summary>
		/// Forwards a key to the active view; the mode-based fallbacks run only while activeView is
		/// null. In table/histogram splits, the key goes to whichever grid has selected cells, the
		/// table first, and is dropped if neither has any.
		/// </summary>
		public void HandleKeyDown(object sender, KeyEventArgs e)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (activeView != null)
			{
				activeView.HandleKeyDown(sender, e);
			}
			else if (entry.DisplayMode == ChartDisplayStyle.Histogram)
			{
				GetHistogramView().OnKeyDown(sender, e);
			}
			else if (entry.DisplayMode == ChartDisplayStyle.TableAndHistogramH || entry.DisplayMode == ChartDisplayStyle.TableAndHistogramV)
			{
				if (GetTableView().ValueGrid.GetSelectedCells().Count > 0)
				{
					GetTableView().OnPreviewKeyDown(sender, e);
				}
				else if (GetHistogramView().ValueGrid.GetSelectedCells().Count > 0)
				{
					GetHistogramView().OnKeyDown(sender, e);
				}
			}
			else if (entry.DisplayMode == ChartDisplayStyle.Table)
			{
				GetTableView().OnPreviewKeyDown(sender, e);
			}
		}

		/// <summary>
		/// Text input always goes to the table, whatever the mode.
		/// </summary>
		public void HandleTextInput(object sender, TextCompositionEventArgs e)
		{
			GetTableView().OnTextInput(sender, e);
		}

		/// <summary>
		/// A left click inside the 4-pixel band after the table starts a splitter drag, and the
		/// main window is handed the move and up handlers. Only table/curve and table/surface
		/// splits are checked. With a tableWidth of 398, X from 398 to 402 hits the band.
		/// </summary>
		private void OnContentMouseDown(object sender, MouseButtonEventArgs e)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (e.ChangedButton != MouseButton.Left)
			{
				return;
			}
			Point position = Mouse.GetPosition(this);
			switch (entry.DisplayMode)
			{
			case ChartDisplayStyle.TableAndCurveH:
			case ChartDisplayStyle.TableAndGraph2dH:
				if (position.X >= tableWidth && position.X <= tableWidth + 4.0)
				{
					isDraggingSplitter = true;
					MainWindow2.GetInstance().SetSplitterHandlers(OnSplitterMouseMove, OnSplitterMouseUp);
				}
				break;
			case ChartDisplayStyle.TableAndCurveV:
			case ChartDisplayStyle.TableAndGraph2dV:
				if (position.Y >= tableHeight && position.Y <= tableHeight + 4.0)
				{
					isDraggingSplitter = true;
					MainWindow2.GetInstance().SetSplitterHandlers(OnSplitterMouseMove, OnSplitterMouseUp);
				}
				break;
			}
		}

		/// <summary>
		/// Turns the pointer position into a split ratio of the control's size, passes it to
		/// GraphLayoutHelper.Clamp with bounds 0.1 and 0.9, stores it on the entry and arranges the
		/// views again at once. X 200 on a width of 800 gives 0.25.
		/// </summary>
		private void OnSplitterMouseMove(object sender, MouseEventArgs e)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (!isDraggingSplitter)
			{
				return;
			}
			Point position = Mouse.GetPosition(this);
			switch (entry.DisplayMode)
			{
			case ChartDisplayStyle.TableAndCurveH:
			case ChartDisplayStyle.TableAndGraph2dH:
				GetEntries()[SelectedIndex()].HorizontalSplitPosition = GraphLayoutHelper.Clamp(position.X / base.Width, 0.1, 0.9);
				break;
			case ChartDisplayStyle.TableAndCurveV:
			case ChartDisplayStyle.TableAndGraph2dV:
				GetEntries()[SelectedIndex()].VerticalSplitPosition = GraphLayoutHelper.Clamp(position.Y / base.Height, 0.1, 0.9);
				break;
			}
			ArrangeViews(0.0, 0.0, base.Width, base.Height);
		}

		/// <summary>
		/// Ends the drag and saves every entry, which writes the new ratio into the layout config.
		/// </summary>
		private void OnSplitterMouseUp(object sender, MouseButtonEventArgs e)
		{
			isDraggingSplitter = false;
			SaveLayoutConfig(GetEntries(), addNewParameters: false);
		}

		/// <summary>
		/// Outside Curve and Histogram modes, AddDecimal and RemoveDecimal change the entry's
		/// decimal count by one and save that entry. This happens only in Default rounding mode,
		/// and the count never goes below 0. The command and value then always go to the table. The
		/// surface, if any, refreshes its decimal formats in every mode.
		/// </summary>
		public void HandleAdjustCommand(GraphLayoutHelper.PointerArgs command, double value)
		{
			ChartItem entry = GetEntries()[SelectedIndex()];
			if (entry.DisplayMode != ChartDisplayStyle.Curve && entry.DisplayMode != ChartDisplayStyle.Histogram)
			{
				if (command == GraphLayoutHelper.PointerArgs.AddDecimal)
				{
					if (GetRoundingMode() == DataMode.Default)
					{
						GetEntries()[SelectedIndex()].decimals++;
						SaveLayoutConfig(new List<ChartItem> { GetEntries()[SelectedIndex()] }, addNewParameters: false);
					}
				}
				else if (command == GraphLayoutHelper.PointerArgs.RemoveDecimal && GetRoundingMode() == DataMode.Default && GetEntries()[SelectedIndex()].decimals > 0)
				{
					GetEntries()[SelectedIndex()].decimals--;
					SaveLayoutConfig(new List<ChartItem> { GetEntries()[SelectedIndex()] }, addNewParameters: false);
				}
				GetTableView().ApplyOperation(command, value);
			}
			GetGraphView()?.UpdateDecimalFormats();
		}

		/// <summary>
		/// Stores a predefined layout config for each item in the main window's store, then saves
		/// the store's file once. Nothing is saved without a layout, for a Dynamic group, or when
		/// there are no items. Group and tab default to the current ones; a given group name must
		/// parse as a LayoutGroupKind, or Enum.Parse throws. With addNewParameters, unit strings
		/// are reparsed with the user's default unit type and stored as symbols.
		/// </summary>
		private void SaveLayoutConfig(List<ChartItem> items, bool addNewParameters, string layoutGroupName = null, string tabName = null)
		{
			if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic || items == null || !items.Any())
			{
				return;
			}
			foreach (ChartItem item in items)
			{
				string unitSymbol = item.targetUnitStr;
				string primaryAxisUnit = item.primaryAxisUnitStr;
				string secondaryAxisUnit = item.secondaryAxisUnitStr;
				string histogramUnit = item.HistogramTargetUnitStr;
				if (addNewParameters)
				{
					unitSymbol = UnitConverter.Parse(item.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
					primaryAxisUnit = UnitConverter.Parse(item.primaryAxisUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
					secondaryAxisUnit = UnitConverter.Parse(item.secondaryAxisUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
					histogramUnit = UnitConverter.Parse(item.HistogramTargetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
				}
				LayoutParameterConfig3 value = new LayoutParameterConfig3
				{
					LayoutGroupType = (string.IsNullOrWhiteSpace(layoutGroupName) ? MainWindow2.GetLayout().GetGroupKind() : Enum.Parse<LayoutGroupKind>(layoutGroupName)),
					TabName = (string.IsNullOrWhiteSpace(tabName) ? MainWindow2.GetLayout().GetSelectedTab().Name : tabName),
					ParameterName = item.characteristicName,
					UnitSymbol = unitSymbol,
					Decimals = item.decimals,
					PrimaryAxisUnit = primaryAxisUnit,
					PrimaryAxisDecimals = item.primaryAxisDecimals,
					SecondaryAxisUnit = secondaryAxisUnit,
					SecondaryAxisDecimals = item.secondaryAxisDecimals,
					HistogramMeasurement = item.HistogramMeasurementName,
					HistogramUnit = histogramUnit,
					HistogramDecimals = item.HistogramDecimals,
					HistogramOperationType = item.HistogramOperationType,
					HistogramShowZoomDataOnly = item.ShowZoomDataOnly,
					HorizontalSplitPosition = item.HorizontalSplitPosition,
					VerticalSplitPosition = item.VerticalSplitPosition,
					DisplayMode = item.DisplayMode,
					GraphViewerCameraPosition = item.GraphViewerCameraPosition,
					GraphViewerHorizontalAngle = item.GraphViewerHorizontalAngle,
					GraphViewerVerticalAngle = item.GraphViewerVerticalAngle,
					IsSelected = (items.ToList().IndexOf(item) == SelectedIndex())
				};
				MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(value, false);
			}
			MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
		}

		/// <summary>
		/// Unhooks every handler this editor added, detaches and drops each view, clears the main
		/// window's splitter handlers, and clears the DataContext. Unlike DetachViews, it does not
		/// remove the views from the panel.
		/// </summary>
		public void Detach()
		{
			base.Loaded -= OnLoaded;
			if (GetTableView() != null)
			{
				GetTableView().Activated -= OnTableActivated;
				GetTableView().LabelChanged -= OnTableLabelChanged;
				GetTableView().ValueGrid.SelectionChanged -= OnTableSelectionChanged;
				GetTableView().Detach();
				SetTableView(null);
			}
			if (GetCurveView() != null)
			{
				GetCurveView().Detach();
				SetCurveView(null);
			}
			if (GetGraphView() != null)
			{
				GetGraphView().SelectionChanged -= OnGraphSelectionChanged;
				GetGraphView().Detach();
				SetGraphView(null);
			}
			if (GetHistogramView() != null)
			{
				GetHistogramView().Activated -= OnHistogramActivated;
				GetHistogramView().ValueGrid.SelectionChanged -= OnHistogramSelectionChanged;
				GetHistogramView().Detach();
				SetHistogramView(null);
			}
			MainWindow2.GetInstance().SetSplitterHandlers(null, null);
			base.DataContext = null;
		}

		/// <summary>
		/// Shows entry index: its views are built anew for its characteristic in the editor's
		/// tune and put in the panel in the entry's display mode. A view the characteristic can't
		/// have stays null: the curve and the histogram need an axis (the histogram also a
		/// histogram measurement), the 3-D graph two. Views that replace wired views get the
		/// editor's handlers again; the first views are wired by the callers.
		/// </summary>
		private void ShowEntry(int index)
		{
			SetSelectedIndex(index);
			ChartItem entry = GetEntries()[index];
			// Read before DetachViews clears the views: a table existing now means the earlier
			// views had handlers wired.
			bool rewire = GetTableView() != null;
			DetachViews();
			// With no characteristic, the entry keeps its settings, no view is built, the
			// placeholder shows and activeView stays null.
			Characteristic2 entryCharacteristic = tune.FindCharacteristic(entry.characteristicName);
			if (entryCharacteristic == null)
			{
				isGraphAvailable = false;
				placeholderText.Visibility = Visibility.Visible;
				return;
			}
			int axisCount = entryCharacteristic.Axes == null ? 0 : entryCharacteristic.Axes.Count;
			SetTableView(new HeatmapView(entry, entry.characteristicName, tune));
			if (axisCount > 0)
			{
				SetCurveView(new SpectrumPlot(entry, entry.characteristicName));
			}
			isGraphAvailable = axisCount == 2;
			if (isGraphAvailable)
			{
				SetGraphView(new SurfaceView(entry));
				GetGraphView().SelectionChanged += OnGraphSelectionChanged;
			}
			if (axisCount > 0 && !string.IsNullOrWhiteSpace(entry.HistogramMeasurementName))
			{
				SetHistogramView(new HeatmapView2(entry, tune));
			}
			if (rewire)
			{
				GetTableView().Activated += OnTableActivated;
				GetTableView().LabelChanged += OnTableLabelChanged;
				GetTableView().ValueGrid.SelectionChanged += OnTableSelectionChanged;
				if (GetHistogramView() != null)
				{
					GetHistogramView().Activated += OnHistogramActivated;
					GetHistogramView().ValueGrid.SelectionChanged += OnHistogramSelectionChanged;
				}
			}
			// The calculators follow the new table's source name and unit prefixes, so they must
			// be loaded after the table is built.
			LoadAxisCalculators();
			UpdateLiveTuningIcon();
			// Runs last, once every view exists, so it can place the views and pick the key
			// target.
			SetDisplayMode(entry.DisplayMode);
		}

		/// <summary>
		/// Takes the views off the panel and drops them, their handlers removed first, as Detach
		/// does.
		/// </summary>
		private void DetachViews()
		{
			if (GetTableView() != null)
			{
				contentPanel.Children.Remove(GetTableView());
				GetTableView().Activated -= OnTableActivated;
				GetTableView().LabelChanged -= OnTableLabelChanged;
				GetTableView().ValueGrid.SelectionChanged -= OnTableSelectionChanged;
				GetTableView().Detach();
				SetTableView(null);
			}
			if (GetCurveView() != null)
			{
				contentPanel.Children.Remove(GetCurveView());
				GetCurveView().Detach();
				SetCurveView(null);
			}
			if (GetGraphView() != null)
			{
				contentPanel.Children.Remove(GetGraphView());
				GetGraphView().SelectionChanged -= OnGraphSelectionChanged;
				GetGraphView().Detach();
				SetGraphView(null);
			}
			if (GetHistogramView() != null)
			{
				contentPanel.Children.Remove(GetHistogramView());
				GetHistogramView().Activated -= OnHistogramActivated;
				GetHistogramView().ValueGrid.SelectionChanged -= OnHistogramSelectionChanged;
				GetHistogramView().Detach();
				SetHistogramView(null);
			}
			// Cleared so keys are not sent to a detached view; UpdateActiveView sets it again.
			activeView = null;
		}

		/// <summary>
		/// Out-of-range indexes are ignored, but the toolbar is refreshed either way.
		/// </summary>
		public void SelectEntry(int index)
		{
			if (index >= 0 && index < GetEntries().Count)
			{
				ShowEntry(index);
				UpdateActiveView();
			}
			MainWindow2.GetContentView()?.RefreshToolbar();
		}

		/// <summary>
		/// Passes the flag to each existing view through that view's own method. When the flag is
		/// true, the table and histogram grids are refitted to their cells.
		/// </summary>
		public void SetReadOnly(bool dataChanged)
		{
			if (GetTableView() != null)
			{
				GetTableView().SetReadOnly(dataChanged);
			}
			if (GetCurveView() != null)
			{
				GetCurveView().SetEnabled(dataChanged);
			}
			if (GetGraphView() != null)
			{
				GetGraphView().SetInteractive(dataChanged);
			}
			if (GetHistogramView() != null)
			{
				GetHistogramView().OnActivated(dataChanged);
			}
			if (dataChanged)
			{
				GetTableView()?.ValueGrid?.FitWidthToCells();
				GetHistogramView()?.ValueGrid?.FitWidthToCells();
			}
		}

		/// <summary>
		/// Reports the pointer's region in control coordinates. In Table mode, and over the table
		/// in table/curve and table/surface splits, it defers to the table. Inside the 4-pixel band
		/// after the table it reports the resize direction. Elsewhere, and in every other mode, it
		/// reports Default. With a tableWidth of 398, X 400 gives ResizeHorizontal and X 410 gives
		/// Default.
		/// </summary>
		public HitTester.LayoutMode HitTest()
		{
			Point position = Mouse.GetPosition(this);
			ChartItem entry = GetEntries()[SelectedIndex()];
			switch (entry.DisplayMode)
			{
			case ChartDisplayStyle.Table:
				if (GetTableView() == null)
				{
					return HitTester.LayoutMode.Default;
				}
				return GetTableView().HitTest();
			case ChartDisplayStyle.TableAndCurveH:
				if (GetTableView() == null || GetCurveView() == null)
				{
					return HitTester.LayoutMode.Default;
				}
				if (position.X < tableWidth)
				{
					return GetTableView().HitTest();
				}
				if (position.X > tableWidth + 4.0)
				{
					return HitTester.LayoutMode.Default;
				}
				return HitTester.LayoutMode.ResizeHorizontal;
			case ChartDisplayStyle.TableAndGraph2dH:
				if (GetTableView() == null || GetGraphView() == null)
				{
					return HitTester.LayoutMode.Default;
				}
				if (position.X < tableWidth)
				{
					return GetTableView().HitTest();
				}
				if (position.X > tableWidth + 4.0)
				{
					return HitTester.LayoutMode.Default;
				}
				return HitTester.LayoutMode.ResizeHorizontal;
			case ChartDisplayStyle.TableAndCurveV:
				if (GetTableView() == null || GetCurveView() == null)
				{
					return HitTester.LayoutMode.Default;
				}
				if (position.Y < tableHeight)
				{
					return GetTableView().HitTest();
				}
				if (position.Y > tableHeight + 4.0)
				{
					return HitTester.LayoutMode.Default;
				}
				return HitTester.LayoutMode.ResizeVertical;
			case ChartDisplayStyle.TableAndGraph2dV:
				if (GetTableView() == null || GetGraphView() == null)
				{
					return HitTester.LayoutMode.Default;
				}
				if (position.Y < tableHeight)
				{
					return GetTableView().HitTest();
				}
				if (position.Y > tableHeight + 4.0)
				{
					return HitTester.LayoutMode.Default;
				}
				return HitTester.LayoutMode.ResizeVertical;
			default:
				return HitTester.LayoutMode.Default;
			}
		}

		/// <summary>
		/// Re-expresses each entry's unit strings as symbols under the user's default unit type. It
		/// then round-trips the editor through Serialize, saves the resulting entries with
		/// addNewParameters, makes them the editor's entries and rebuilds the selected entry's
		/// views.
		/// </summary>
		public void RefreshUnits(string layoutGroupName = null, string tabName = null)
		{
			foreach (ChartItem item in GetEntries())
			{
				UnitDefinition targetUnit = UnitConverter.Parse(item.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
				item.targetUnitStr = targetUnit.GetSymbol();
				UnitDefinition primaryAxisUnit = UnitConverter.Parse(item.primaryAxisUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
				item.primaryAxisUnitStr = primaryAxisUnit.GetSymbol();
				UnitDefinition secondaryAxisUnit = UnitConverter.Parse(item.secondaryAxisUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
				item.secondaryAxisUnitStr = secondaryAxisUnit.GetSymbol();
				UnitDefinition histogramUnit = UnitConverter.Parse(item.HistogramTargetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
				item.HistogramTargetUnitStr = histogramUnit.GetSymbol();
			}
			// Deserializing creates new ChartItem objects, so references held elsewhere to the old
			// entries no longer see the editor's changes.
			EditorState editorState = JsonSerializer.Deserialize<EditorState>(Serialize(), JsonOptions.SerializerOptions);
			SaveLayoutConfig(editorState.characteristicEditorEntries, addNewParameters: true, layoutGroupName, tabName);
			SetEntries(editorState.characteristicEditorEntries);
			SetRoundingMode(DataMode.Default);
			InitializeComponent();
			ShowEntry(SelectedIndex());
			SetDisplayMode(GetEntries()[SelectedIndex()].DisplayMode);
		}

		/// <summary>
		/// Resets the table and refreshes the surface; the curve and histogram are left as they
		/// are.
		/// </summary>
		public void ClearData()
		{
			GetTableView()?.Reset();
			GetGraphView()?.RefreshView();
		}

		/// <summary>
		/// Returns null when there are no entries, and otherwise the entry at the selected index,
		/// without a range check.
		/// </summary>
		public ChartItem GetSelectedEntry()
		{
			if (GetEntries() == null || !GetEntries().Any())
			{
				return null;
			}
			return GetEntries()[SelectedIndex()];
		}

		/// <summary>
		/// Builds the views for the JSON constructor after Loaded. Predefined configs may change
		/// the entries and the selected index first. The entry is then built and its views wired
		/// here, because ShowEntry rewires only views that replaced wired ones.
		/// </summary>
		private void InitializeViews()
		{
			ApplyPredefinedConfig(GetEntries());
			SetRoundingMode(DataMode.Default);
			ShowEntry(SelectedIndex());
			SetDisplayMode(GetEntries()[SelectedIndex()].DisplayMode);
			if (GetTableView() != null)
			{
				GetTableView().Activated += OnTableActivated;
				GetTableView().LabelChanged += OnTableLabelChanged;
				GetTableView().ValueGrid.SelectionChanged += OnTableSelectionChanged;
			}
			if (GetHistogramView() != null)
			{
				GetHistogramView().Activated += OnHistogramActivated;
				GetHistogramView().ValueGrid.SelectionChanged += OnHistogramSelectionChanged;
			}
			placeholderText.Visibility = Visibility.Collapsed;
			GetTableView()?.ValueGrid.FitWidthToCells();
		}

		/// <summary>
		/// Rebuilds the selected entry's views from the current tune. When views already exist,
		/// ShowEntry rewires the new ones itself.
		/// </summary>
		private void ReloadViews()
		{
			ShowEntry(SelectedIndex());
			placeholderText.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// JSON shape of the editor's state: entries, the selected index and each view's own
		/// serialized text. Serialize writes it under these property names, as adjusted by the
		/// shared serializer options.
		/// </summary>
		public sealed class EditorState
		{
			private List<ChartItem> entries;

			private int selectedParameterNr;

			private string tableState;

			private string curveState;

			private string graphState;

			private string histogramState;

			public List<ChartItem> characteristicEditorEntries
			{
				get
				{
					return entries;
				}
				set
				{
					entries = value;
				}
			}

			public int SelectedParameterNr
			{
				get
				{
					return selectedParameterNr;
				}
				set
				{
					selectedParameterNr = value;
				}
			}

			public string serializedTable
			{
				get
				{
					return tableState;
				}
				set
				{
					tableState = value;
				}
			}

			public string serializedCurve
			{
				get
				{
					return curveState;
				}
				set
				{
					curveState = value;
				}
			}

			public string serializedGraph
			{
				get
				{
					return graphState;
				}
				set
				{
					graphState = value;
				}
			}

			public string serializedHistogram
			{
				get
				{
					return histogramState;
				}
				set
				{
					histogramState = value;
				}
			}
		}
	}
}
