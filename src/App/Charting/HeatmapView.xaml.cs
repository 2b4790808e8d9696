/*
 * Shows a characteristic's numbers as a coloured, editable grid of ValueCell objects, in one of
 * two modes: an axis view holding one row of breakpoints, or a table view of a tune's values laid
 * out as points by traces. The constructors set units and number formats, then reach BuildCells
 * (through LoadTable for tables), which fills the cells, wires edits, builds the colour scale and
 * ends in Redraw. Typing, keys, pastes and pointer gestures change values; tables then write to a
 * tune and read it back through Redraw, while an axis view syncs values with rowValues and writes
 * only in StoreAxisValues. values is indexed [point, row] but cells [row, point], so every loop
 * between them swaps the indices.
 */
#pragma warning disable
using System;
using System.Linq;
using System.Windows.Controls;
namespace App.Charting {
	public sealed partial class HeatmapView : System.Windows.Controls.UserControl, IChartHost, System.Windows.Markup.IComponentConnector {
		/// <summary>
		/// Handler that receives the view's SourceName; ValuesChanged and LabelChanged use it.
		/// </summary>
		public delegate void NameChangedHandler(string p0);
		/// <summary>
		/// Handler that receives the view itself; Selected and Activated use it.
		/// </summary>
		public delegate void ViewEventHandler(HeatmapView p0);
		/// <summary>
		/// Limits of the characteristic in the shown unit, passed to the difference colouring.
		/// BuildCells sets them only when both limits are finite, so otherwise they keep their
		/// earlier values, zero at first.
		/// </summary>
		private double colorRangeLow;
		private double colorRangeHigh;
		/// <summary>
		/// Floors applied by ArrangeLayout and returned by GetMinimumWidth and GetMinimumHeight.
		/// </summary>
		private double minimumWidth = 100d;
		private double minimumHeight = 30d;
		private string contentKey;
		/// <summary>
		/// Axis is set by the axis constructor and Table by LoadTable. It decides whether edits
		/// write to a tune at once (Table) or wait for StoreAxisValues (Axis).
		/// </summary>
		private DataMode dataMode;
		/// <summary>
		/// Axis breakpoints in the axis units, filled by ReadTableValues. They are null when the
		/// characteristic lacks that axis and in axis views.
		/// </summary>
		private double[] xAxisValues;
		private double[] yAxisValues;
		/// <summary>
		/// Indexed [point, row]. In an axis view the second dimension is 1.
		/// </summary>
		private double[,] values;
		/// <summary>
		/// The axis breakpoints as a flat array. Redraw copies them into values or refreshes them
		/// from values, depending on its argument.
		/// </summary>
		public double[] rowValues = [];
		/// <summary>
		/// Baseline of the same shape as values. A cell whose value differs from its baseline gets
		/// the difference colour instead of the scale colour.
		/// </summary>
		private double[,] referenceValues;
		/// <summary>
		/// 181 brushes built once by BuildCells and indexed by UpdateColors.
		/// </summary>
		private System.Windows.Media.Brush[] colorScale;
		private UnitDefinition unit = UnitConverter.NoUnit;
		/// <summary>
		/// Number format of the cell values. Its decimal count drives rounding of typed values and
		/// the step size of the plus and minus keys.
		/// </summary>
		private string valueFormat = Localizer.GetString(2071441635);
		private string primaryAxisFormat = Localizer.GetString(2071441635);
		private string secondaryAxisFormat = Localizer.GetString(2071441635);
		private System.Windows.Controls.MenuItem editPrimaryAxisItem;
		private System.Windows.Controls.MenuItem editSecondaryAxisItem;
		/// <summary>
		/// Indexed [row, point], the opposite order from values.
		/// </summary>
		private ValueCell[,] cells;
		private System.Windows.Media.FontFamily titleFont = FontHelper.GetFont(Localizer.GetString(2071437826));
		private int titleFontSize = 10;
		private System.Windows.Media.FontFamily valueFont = FontHelper.GetFont(Localizer.GetString(2071437879));
		private int valueFontSize = 10;
		/// <summary>
		/// Stays null in an axis view and may be null in a table, so each use of it is guarded.
		/// </summary>
		private Characteristic2 characteristic;
		private System.Collections.Generic.List<ParameterItem> parameters;
		private ChartItem chartItem;
		private int rowCount;
		/// <summary>
		/// Passed to the grid as AutoFitCells; the axis constructor turns it off.
		/// </summary>
		private bool autoSize = true;
		private bool isReadOnly;
		/// <summary>
		/// When set, reads and writes use tune, and LoadTable leaves the compare and difference
		/// flags as they are instead of taking them from the main window.
		/// </summary>
		private bool useAssignedTune;
		private Tune tune;
		private bool isCompareMode;
		private bool isDifferenceMode;
		/// <summary>
		/// The table an axis view belongs to; StoreAxisValues writes the edited axis format back
		/// into it.
		/// </summary>
		private HeatmapView parentView;
		private bool isPrimaryAxis;
		/// <summary>
		/// ArrangeLayout and ApplyLengthLimit branch on these two flags.
		/// </summary>
		private bool isAxisLayout;
		private bool isCompactLayout;
		/// <summary>
		/// Raised with SourceName after each edit or operation.
		/// </summary>
		public HeatmapView.NameChangedHandler ValuesChanged;
		public HeatmapView.ViewEventHandler Selected;
		public HeatmapView.ViewEventHandler Activated;
		public HeatmapView.NameChangedHandler LabelChanged;
		public UnitDefinition PrimaryUnitPrefix = UnitConverter.NoUnit;
		public UnitDefinition SecondaryUnitPrefix = UnitConverter.NoUnit;
		public string SourceName;
		private bool isUpdating;
		/// <summary>
		/// Builds an axis view with one row holding subTune's breakpoints. The unit is unitName, or
		/// the user's preferred unit when unitName is empty. Under a parent table the format
		/// follows the parent's axis format so both show the same decimals; otherwise it comes from
		/// subTune.
		/// </summary>
		public HeatmapView(HeatmapView parent, CharacteristicData subTune, string contentId, string unitName, bool isPrimary) {
			InitializeComponent();
			parentView = parent;
			isPrimaryAxis = isPrimary;
			dataMode = DataMode.Axis;
			tune = MainWindow2.GetTune();
			contentKey = contentId;
			SourceName = subTune.Name;
			if (string.IsNullOrEmpty(unitName)) {
				// The second argument of FindUnit is true here and false where the stored unit is
				// looked up, at the end of this constructor and in LoadTable.
				unit = UnitConverter.FindUnit(MainWindow2.GetUserPreferences().GetPreferredUnit(subTune.Name), true);
			} else {
				unit = UnitConverter.FindUnit(unitName, true);
			}
			if (parent != null) {
				// isPrimary selects which of the parent's two axis formats to inherit.
				valueFormat = isPrimary ? parent.primaryAxisFormat : parent.secondaryAxisFormat;
			} else {
				valueFormat = DecimalFormatter.ToFormatString(subTune.GetDecimals());
			}
			// Title is the display name, followed by the unit name between two localized strings
			// when the unit has a name.
			TitleBlock.Text = subTune.DisplayName + (string.IsNullOrEmpty(unit.GetName()) ? string.Empty : Localizer.GetString(2071177577) + unit.GetName() + Localizer.GetString(2071176132));
			rowCount = 1;
			autoSize = false;
			// Sized PointCount by 1 and still all zeros here. BuildCells ends with Redraw(true),
			// which copies rowValues into it.
			values = new double[subTune.PointCount, rowCount];
			rowValues = new double[subTune.PointCount];
			// The breakpoints read from tune in the shown unit. If their count differs from
			// PointCount, Redraw copies only as many as both arrays hold.
			rowValues = ChartHelper.GetAxisValues(SourceName, unit, tune);
			cells = new ValueCell[rowCount, subTune.PointCount];
			// The axis itself (SourceName) gives the unit its breakpoints are stored in.
			UnitDefinition unitConversion = UnitConverter.FindUnit(subTune.Unit, false);
			// The cast to MeasurementDetail throws InvalidCastException for any other subTune
			// type. Axis labels appear only where an axis array's length matches the cell grid.
			BuildCells(((MeasurementDetail)subTune).XAxis, ((MeasurementDetail)subTune).YAxis, rowCount, unitConversion);
			ValueGrid.LabelOffsetEnabled = true;
		}
		/// <summary>
		/// The table of a characteristic of a given tune, as the compare window shows it: units
		/// and decimals are the user's preferred ones. With useTune set, values are read from and
		/// written to that tune instead of the main window's.
		/// </summary>
		public HeatmapView(Characteristic2 subTune, string contentId, Tune source, bool readOnly, bool useTune, bool compactLayout) {
			InitializeComponent();
			tune = source;
			isReadOnly = readOnly;
			useAssignedTune = useTune;
			isCompactLayout = compactLayout;
			contentKey = contentId;
			characteristic = subTune;
			SourceName = subTune.Name;
			unit = UnitConverter.FindUnit(MainWindow2.GetUserPreferences().GetPreferredUnit(subTune.Name), true);
			valueFormat = DecimalFormatter.ToFormatString(subTune.GetDecimals());
			// Axis units and formats are set only for the axes the characteristic has; missing
			// ones keep NoUnit and the default format.
			if (subTune.Axes.Count > 0) {
				PrimaryUnitPrefix = UnitConverter.FindUnit(MainWindow2.GetUserPreferences().GetPreferredUnit(subTune.Axes[0].Name), true);
				primaryAxisFormat = DecimalFormatter.ToFormatString(subTune.Axes[0].GetDecimals());
			}
			if (subTune.Axes.Count > 1) {
				SecondaryUnitPrefix = UnitConverter.FindUnit(MainWindow2.GetUserPreferences().GetPreferredUnit(subTune.Axes[1].Name), true);
				secondaryAxisFormat = DecimalFormatter.ToFormatString(subTune.Axes[1].GetDecimals());
			}
			LoadTable();
		}

		/// <summary>
		/// The table of a characteristic editor's entry: units and decimals come from the entry,
		/// and edits go to the main window's tune.
		/// </summary>
		public HeatmapView(ChartItem item, string contentId, Tune source) {
			InitializeComponent();
			tune = source;
			chartItem = item;
			contentKey = contentId;
			SourceName = item.characteristicName;
			// If the lookup yields null, LoadTable and BuildCells skip the axis titles, limits and
			// axis menu items.
			characteristic = source.FindCharacteristic(item.characteristicName);
			unit = UnitConverter.FindUnit(item.targetUnitStr, true);
			PrimaryUnitPrefix = UnitConverter.FindUnit(item.primaryAxisUnitStr, true);
			SecondaryUnitPrefix = UnitConverter.FindUnit(item.secondaryAxisUnitStr, true);
			valueFormat = DecimalFormatter.ToFormatString(item.decimals);
			primaryAxisFormat = DecimalFormatter.ToFormatString(item.primaryAxisDecimals);
			secondaryAxisFormat = DecimalFormatter.ToFormatString(item.secondaryAxisDecimals);
			LoadTable();
		}

		/// <summary>
		/// Reads the characteristic and builds its cells: points along the first axis are the
		/// columns, traces along the second axis the rows. The axis titles name the axes.
		/// </summary>
		private void LoadTable() {
			dataMode = DataMode.Table;
			// A table of its own tune shows that tune whatever the main window compares.
			if (!useAssignedTune) {
				// The compare and difference flags are taken once here; ApplyTuneSettings takes
				// them again when the main window's mode changes.
				isCompareMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Compare;
				isDifferenceMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;
			}
			if (characteristic != null && characteristic.Axes.Count > 0) {
				TitleBlock.Text = AxisTitle(characteristic.Axes[0], PrimaryUnitPrefix);
			}
			if (characteristic != null && characteristic.Axes.Count > 1) {
				SubtitleBlock.Text = AxisTitle(characteristic.Axes[1], SecondaryUnitPrefix);
			}
			// After a failed read, a one-by-one table of zero still gives one cell, so the grid
			// and every loop over values stay valid.
			if (!ReadTableValues()) {
				values = new double[1, 1];
			}
			// Traces become rows: a 16-point by 8-trace table gives values [16, 8] and cells [8,
			// 16].
			rowCount = values.GetLength(1);
			cells = new ValueCell[rowCount, values.GetLength(0)];
			UnitDefinition storedUnit = UnitConverter.FindUnit(characteristic?.Unit, false);
			BuildCells(xAxisValues, yAxisValues, rowCount, storedUnit);
		}

		/// <summary>
		/// Uses Name when DisplayName is empty, and appends the unit the same way the axis view's
		/// title does.
		/// </summary>
		private string AxisTitle(CharacteristicData axis, UnitDefinition axisUnit) {
			string name = string.IsNullOrEmpty(axis.DisplayName) ? axis.Name : axis.DisplayName;
			return name + (string.IsNullOrEmpty(axisUnit.GetName()) ? string.Empty : Localizer.GetString(2071177577) + axisUnit.GetName() + Localizer.GetString(2071176132));
		}

		/// <summary>
		/// Reads the table in the shown units into values and the axes: from the view's own tune
		/// when it has one, else from the main window's tune, the comparison tune in compare mode,
		/// or the difference of the two in difference mode (StoreTableValues adds it back).
		/// </summary>
		private bool ReadTableValues() {
			Tune source = useAssignedTune ? tune : MainWindow2.GetTune();
			// The comparison tune replaces the source only when it exists; otherwise compare mode
			// shows the main tune.
			if (!useAssignedTune && isCompareMode && MainWindow2.GetComparisonTune() != null) {
				source = MainWindow2.GetComparisonTune();
			}
			if (!ChartHelper.ReadValues(SourceName, unit, PrimaryUnitPrefix, SecondaryUnitPrefix, out double[,] read, out double[][] axes, source)) {
				return false;
			}
			// Difference mode subtracts the comparison cell by cell: a main value of 12.5 against
			// a comparison of 10 shows 2.5.
			if (isDifferenceMode && !useAssignedTune) {
				if (!ChartHelper.ReadValues(SourceName, unit, PrimaryUnitPrefix, SecondaryUnitPrefix, out double[,] compared, out _, MainWindow2.GetComparisonTune())) {
					return false;
				}
				// Loops over read's own shape; compared is read in the same units and axis units.
				for (int i = 0; i < read.GetLength(0); i++) {
					for (int y = 0; y < read.GetLength(1); y++) {
						read[i, y] -= compared[i, y];
					}
				}
			}
			values = read;
			// The returned axes hold zero, one or two arrays, so absent axes become null.
			xAxisValues = axes.Length > 0 ? axes[0] : null;
			yAxisValues = axes.Length > 1 ? axes[1] : null;
			return true;
		}

		/// <summary>
		/// Fills cells ([row, point], sized by the caller) from the pool, styled as numbers in the
		/// value format and editable unless the table is read-only, and puts them in the grid with the breakpoints of the axes as column and
		/// row labels (none for an axis that is null). A changed cell's colour deepens over the
		/// characteristic's limits, converted from sourceUnit (the unit the tune holds it in)
		/// into the shown unit. The values are shown at once.
		/// </summary>
		private void BuildCells(double[] primaryAxis, double[] secondaryAxis, int rows, UnitDefinition sourceUnit) {
			int points = cells.GetLength(1);
			// All rows times points cells are rented in one call. The cell for row y and point x
			// sits at y * points + x; with 16 points, row 2 and point 3 is index 35.
			ValueCell[] rented = ValueCell.RentRange(rows * points);
			for (int y = 0; y < rows; y++) {
				for (int x = 0; x < points; x++) {
					ValueCell cell = rented[y * points + x];
					cells[y, x] = cell;
					cell.ApplyStyle(ThemeBrushes.GetTransparentBrush(), System.Windows.Media.Brushes.Black, valueFont, valueFontSize, System.Windows.HorizontalAlignment.Right, false);
					cell.SetFormattedNumber(valueFormat, null, null);
					// A read-only table takes no typed values.
					if (!isReadOnly) {
						// Each cell's edit goes to SetCellValue; Detach removes these handlers
						// again.
						cell.OnValueChanged += SetCellValue;
					}
				}
			}
			ValueGrid.AutoFitCells = autoSize;
			ValueGrid.SetCells(cells);
			SetAxisLabels(primaryAxis, secondaryAxis);
			// double.MinValue and double.MaxValue act as "no limit" here, and the colour range is
			// set only when both limits are real.
			if (characteristic != null && characteristic.Minimum > double.MinValue && characteristic.Maximum < double.MaxValue) {
				colorRangeLow = UnitConverter.Convert(characteristic.Minimum, sourceUnit, unit);
				colorRangeHigh = UnitConverter.Convert(characteristic.Maximum, sourceUnit, unit);
			}
			// The scale is built once: 0..89 run from green to yellow, 90..179 from yellow towards
			// orange (green falls by one a step), and 180 repeats 179 for a value at the maximum.
			if (colorScale == null) {
				colorScale = new System.Windows.Media.Brush[181];
				for (int i = 0; i < 90; i++) {
					// Red grows with i while green stays full: i = 45 gives red 127, green 255.
					colorScale[i] = BrushFactory.Create(System.Windows.Media.Color.FromRgb((byte)(i * 255 / 90), 255, 0));
					colorScale[90 + i] = BrushFactory.Create(System.Windows.Media.Color.FromRgb(255, (byte)(255 - i * 90 / 90), 0));
				}
				colorScale[180] = colorScale[179];
			}
			// The axis items of the grid's context menu (HeatmapView.xaml): names can't be given
			// inside the grid's own name scope.
			editPrimaryAxisItem = (System.Windows.Controls.MenuItem)ValueGrid.ContextMenu.Items[12];
			editSecondaryAxisItem = (System.Windows.Controls.MenuItem)ValueGrid.ContextMenu.Items[14];
			// Enables or disables the axis items now that they are found.
			UpdateCompareMode(isCompareMode);
			LoadReferenceValues();
			// An axis view passes true so rowValues fill values; a table passes false and reads
			// its tune again.
			Redraw(dataMode == DataMode.Axis);
		}

		/// <summary>
		/// Labels are set only when an axis has exactly one breakpoint per column or row, so a
		/// mismatched or null axis leaves that side as it was. The raw numbers are passed along
		/// with their formatted text.
		/// </summary>
		private void SetAxisLabels(double[] primaryAxis, double[] secondaryAxis) {
			if (primaryAxis != null && primaryAxis.Length == cells.GetLength(1)) {
				ValueGrid.SetRowLabels(true, primaryAxis.Select(v => v.ToString(primaryAxisFormat)).ToArray(), ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, titleFont, titleFontSize, System.Windows.HorizontalAlignment.Center, primaryAxis);
			}
			if (secondaryAxis != null && secondaryAxis.Length == cells.GetLength(0)) {
				ValueGrid.SetColumnLabels(true, secondaryAxis.Select(v => v.ToString(secondaryAxisFormat)).ToArray(), ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, titleFont, titleFontSize, System.Windows.HorizontalAlignment.Right, secondaryAxis);
			}
		}

		/// <summary>
		/// Shows the values again. An axis view keeps its breakpoints in values while they are
		/// edited and hands them out as rowValues: fromRows true takes rowValues (set from
		/// outside, e.g. the curve) into values, otherwise values are copied out to rowValues. A
		/// table reads the tune again; when its shape changed, its cells are rebuilt.
		/// </summary>
		public void Redraw(bool? fromRows) {
			// ValueGrid is null after Detach, and cells is null before the first build.
			if (ValueGrid == null || cells == null) {
				return;
			}
			if (dataMode == DataMode.Axis) {
				int points = values.GetLength(0);
				// Copies up to the shorter length: with 10 points and 8 row values, the first 8
				// are replaced and the last 2 are kept.
				if (fromRows == true && rowValues != null) {
					for (int i = 0; i < points && i < rowValues.Length; i++) {
						values[i, 0] = rowValues[i];
					}
				} else {
					// A new array is assigned, so an array handed out earlier through rowValues is
					// not changed afterwards.
					double[] copy = new double[points];
					for (int i = 0; i < points; i++) {
						copy[i] = values[i, 0];
					}
					rowValues = copy;
				}
			} else if (dataMode == DataMode.Table) {
				// A failed read leaves the cells showing what they had.
				if (!ReadTableValues()) {
					return;
				}
				// When the table's shape changed, the cells are rebuilt. The return avoids writing
				// the new values into the old cells, and BuildCells runs its own Redraw.
				if (values.GetLength(1) != cells.GetLength(0) || values.GetLength(0) != cells.GetLength(1)) {
					rowCount = values.GetLength(1);
					cells = new ValueCell[rowCount, values.GetLength(0)];
					BuildCells(xAxisValues, yAxisValues, rowCount, UnitConverter.FindUnit(characteristic?.Unit, false));
					return;
				}
				SetAxisLabels(xAxisValues, yAxisValues);
			}
			for (int y = 0; y < cells.GetLength(0); y++) {
				for (int x = 0; x < cells.GetLength(1); x++) {
					// The swap between cell indexes [row, point] and value indexes [point, row]
					// happens here.
					cells[y, x].ApplyValue(values[x, y]);
				}
			}
			// The baseline is loaded once. Reset loads it again on purpose.
			if (referenceValues == null) {
				LoadReferenceValues();
			}
			UpdateColors();
			ApplyLengthLimit();
		}

		/// <summary>
		/// Compare mode shows the comparison and allows no edits: the axis editors are offered only
		/// outside it, on a writable table whose axis is a tune axis.
		/// </summary>
		private void UpdateCompareMode(bool compare) {
			// The flag is set even when the menu items are not yet found; BuildCells calls this
			// again after finding them.
			isCompareMode = compare;
			if (editPrimaryAxisItem != null) {
				editPrimaryAxisItem.IsEnabled = !compare && !isReadOnly && dataMode == DataMode.Table && characteristic != null && characteristic.Axes.Count > 0;
			}
			if (editSecondaryAxisItem != null) {
				editSecondaryAxisItem.IsEnabled = !compare && !isReadOnly && dataMode == DataMode.Table && characteristic != null && characteristic.Axes.Count > 1;
			}
		}

		private void OnEditPrimaryAxisClick(object sender, System.Windows.RoutedEventArgs e) {
			EditAxis(0, PrimaryUnitPrefix, true);
		}

		private void OnEditSecondaryAxisClick(object sender, System.Windows.RoutedEventArgs e) {
			EditAxis(1, SecondaryUnitPrefix, false);
		}

		/// <summary>
		/// Opens the axis editor (its breakpoints as a table and a curve) over this table; saving
		/// there writes the axis and refreshes this table.
		/// </summary>
		private void EditAxis(int index, UnitDefinition axisUnit, bool isPrimary) {
			if (characteristic == null || characteristic.Axes.Count <= index) {
				return;
			}
			// This view is passed as the parent, so the axis view reads and writes this table's
			// axis formats. ShowDialog blocks until the editor closes.
			CharacteristicWindow window = new CharacteristicWindow(this, characteristic.Axes[index], axisUnit.GetSymbol(), isPrimary);
			window.Owner = System.Windows.Window.GetWindow(this);
			window.ShowDialog();
		}

		public double GetMinimumHeight() {
			return minimumHeight;
		}
		public double GetMinimumWidth() {
			return minimumWidth;
		}
		public string GetContentKey() {
			return contentKey;
		}
		/// <summary>
		/// Does nothing; SetTitle forwards here.
		/// </summary>
		public void SetDataFormat(string value) {
		}
		/// <summary>
		/// Sets the baseline that UpdateColors compares each value with.
		/// </summary>
		private void LoadReferenceValues() {
			if (dataMode == DataMode.Table) {
				// In difference mode every value is already a difference, so a baseline of zero
				// colours every nonzero difference as changed.
				if (isDifferenceMode) {
					referenceValues = new double[values.GetLength(0), values.GetLength(1)];
					for (int i = 0; i < referenceValues.GetLength(0); i++) {
						for (int y = 0; y < referenceValues.GetLength(1); y++) {
							referenceValues[i, y] = 0;
						}
					}
				} else {
					// The baseline comes from the main window's tune, even in compare mode or when
					// the view has its own tune.
					ChartHelper.ReadReferenceValues(SourceName, unit, PrimaryUnitPrefix, SecondaryUnitPrefix, out referenceValues, out _, MainWindow2.GetTune());
				}
			} else if (dataMode == DataMode.Axis) {
				// The first time, an axis view takes the tune's breakpoints. Later calls clone the
				// current values, so a Reset makes the edited breakpoints the new baseline.
				if (referenceValues == null || referenceValues.Length == 0) {
					double[] axisValues = ChartHelper.GetAxisValues(SourceName, unit, MainWindow2.GetTune());
					referenceValues = new double[axisValues.Length, 1];
					for (int i = 0; i < axisValues.Length; i++) {
						referenceValues[i, 0] = axisValues[i];
					}
				} else {
					referenceValues = (double[,])values!.Clone();
				}
			} else {
				// Any other mode has no baseline, and cells are coloured only by the scale.
				referenceValues = null;
			}
		}
		/// <summary>
		/// Returns null; GetChildUnitNames forwards here.
		/// </summary>
		public string[] GetLinkedSources() {
			return null;
		}
		public string[] GetSourceNames() {
			return [SourceName,];
		}
		/// <summary>
		/// Applies only to parameters in LimitedParameters, and only in the axis layout. The limit
		/// value is the count of cells left visible in the first row.
		/// </summary>
		internal void ApplyLengthLimit() {
			if (!AppStartup.LimitedParameters.Contains(SourceName)) {
				return;
			}
			ParameterLimit maxIndex = AppStartup.GetLimit(SourceName, tune);
			if (maxIndex == null || maxIndex.Value == null) {
				// Without a limit value, every cell is shown again and the grid spans all points.
				if (isAxisLayout) {
					for (int i = 0; i < cells.GetLength(1); i++) {
						cells[0, i].Visibility = System.Windows.Visibility.Visible;
					}
					ValueGrid.SetGridSize(1, cells.GetLength(1));
					ValueGrid.FitWidthToCells();
				}
				return;
			}
			if (isAxisLayout) {
				for (int i = 0; i < cells.GetLength(1); i++) {
					cells[0, i].Visibility = System.Windows.Visibility.Visible;
				}
				// With a limit of 6 and 10 points, cells 0 to 5 stay visible, 6 to 9 collapse, and
				// the grid becomes 1 by 6.
				short highestPosition = System.Convert.ToInt16(maxIndex.Value);
				for (int i = highestPosition; i < cells.GetLength(1); i++) {
					cells[0, i].Visibility = System.Windows.Visibility.Collapsed;
				}
				ValueGrid.SetGridSize(1, highestPosition);
				ValueGrid.FitWidthToCells();
			}
		}
		/// <summary>
		/// Sizes the control to at least the minimums and positions the title, subtitle, grid and
		/// selection overlay. The branches are checked in order: compare mode first, then
		/// read-only, then the axis layout, then the compact layout; otherwise the overlay is
		/// hidden. Any exception is swallowed, leaving the layout as far as it got.
		/// </summary>
		public void ArrangeLayout(double actualWidth, double actualHeight, double width, double height) {
			try {
				if (width < minimumWidth) {
					width = minimumWidth;
				}
				if (height < minimumHeight) {
					height = minimumHeight;
				}
				Width = width;
				Height = height;
				// The title is centred when it fits with 40 to spare: width 300 and title 100 give
				// left 100. Otherwise it sits at 20.
				if (width - (TitleBlock.ActualWidth + 40) > 0) {
					Canvas.SetLeft(TitleBlock, (width - TitleBlock.ActualWidth) / 2);
				} else {
					Canvas.SetLeft(TitleBlock, 20);
				}
				// The subtitle's vertical position is computed from its ActualWidth rather than
				// its height.
				if (height - (SubtitleBlock.ActualWidth + 60) > 0) {
					Canvas.SetTop(SubtitleBlock, (height + SubtitleBlock.ActualWidth) / 2);
				} else {
					Canvas.SetTop(SubtitleBlock, 30 + SubtitleBlock.ActualWidth);
				}
				ValueGrid.Height = height - SubtitleBlock.Height;
				if (isCompareMode) {
					ValueGrid.Width = width - TitleBlock.Height;
					SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
					if (isAxisLayout) {
						Canvas.SetLeft(ValueGrid, 30);
						SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
						if (string.IsNullOrWhiteSpace(TitleBlock.Text) && string.IsNullOrWhiteSpace(SubtitleBlock.Text)) {
							Canvas.SetTop(ValueGrid, 40);
						}
						Canvas.SetLeft(SelectionOverlay, -10);
					} else if (isCompactLayout) {
						ValueGrid.Width = width - TitleBlock.Height;
						Canvas.SetLeft(ValueGrid, 20);
						UpdateLayout();
						TitleBlock.UpdateLayout();
						SubtitleBlock.UpdateLayout();
						SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
						Canvas.SetLeft(SelectionOverlay, 20);
					}
				} else if (isReadOnly) {
					ValueGrid.Width = width - TitleBlock.Height;
					SelectionOverlay.Visibility = System.Windows.Visibility.Collapsed;
					Canvas.SetLeft(ValueGrid, 20);
				} else if (isAxisLayout && !isReadOnly && !isCompareMode) {
					ValueGrid.Width = width - TitleBlock.Height - 10;
					Canvas.SetLeft(ValueGrid, 30);
					if (dataMode == DataMode.Axis) {
						SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
						Canvas.SetTop(SelectionOverlay, 0);
						Canvas.SetLeft(SelectionOverlay, -10);
					} else {
						SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
						if (string.IsNullOrWhiteSpace(TitleBlock.Text) && string.IsNullOrWhiteSpace(SubtitleBlock.Text)) {
							Canvas.SetTop(ValueGrid, 40);
						}
						Canvas.SetLeft(SelectionOverlay, -10);
					}
				} else if (isCompactLayout && !isReadOnly && !isCompareMode) {
					ValueGrid.Width = width - TitleBlock.Height;
					Canvas.SetLeft(ValueGrid, 20);
					UpdateLayout();
					TitleBlock.UpdateLayout();
					SubtitleBlock.UpdateLayout();
					SelectionOverlay.Visibility = System.Windows.Visibility.Visible;
					Canvas.SetLeft(SelectionOverlay, 20);
				} else {
					SelectionOverlay.Visibility = System.Windows.Visibility.Collapsed;
				}
			} catch {
			}
		}
		public string GetDescription() {
			return string.Empty;
		}
		/// <summary>
		/// Colours every cell. The first pass finds the minimum, maximum and mean of the shown
		/// values. The second pass gives changed cells the difference colour and maps the others
		/// onto the scale around the normalised mean.
		/// </summary>
		private void UpdateColors() {
			int y;
			double min = double.MaxValue;
			double max = double.MinValue;
			double sum = 0;
			for (int i = 0; i < values.GetLength(0); i++) {
				for (y = 0; y < values.GetLength(1); y++) {
					double val = (double)cells[y, i].GetValue();
					sum += val;
					if (val > max) {
						max = val;
					}
					if (val < min) {
						min = val;
					}
				}
			}
			// Equal minimum and maximum would divide by zero; adding 0.01 puts every value at res
			// 0.
			if (min == max) {
				max += 0.01;
			}
			// avg is the mean normalised to 0..1: minimum 0, maximum 10 and mean 4 give avg 0.4.
			double avg = (sum / (values.GetLength(0) * values.GetLength(1)) - min) / (max - min);
			// Here y runs over points and x over rows, so cells[x, y] and referenceValues[y, x]
			// are the same element as values[y, x].
			for (y = 0; y < values.GetLength(0); y++) {
				for (int x = 0; x < values.GetLength(1); x++) {
					double val = (double)cells[x, y].GetValue();
					double res = (val - min) / (max - min);
					if (referenceValues != null && referenceValues[y, x] != val) {
						System.Windows.Media.Color col = BrushFactory.GetDifferenceColor(referenceValues[y, x], val, colorRangeLow, colorRangeHigh);
						cells[x, y].SetColor(col);
					} else if (res < avg) {
						cells[x, y].SetBackground(colorScale[(int)(res * 90 / avg)]);
					} else {
						// At or above the mean, the index is 90 plus the scaled remainder: a value
						// of 10 gives res 1 and index 180, which is why the scale has 181 entries.
						cells[x, y].SetBackground(colorScale[90 + (int)((res - avg) * 90 / (1 - avg))]);
					}
					// Placeholder cells are highlighted after being coloured.
					if (cells[x, y].GetIsPlaceholder()) {
						cells[x, y].Highlight();
					}
				}
			}
		}
		/// <summary>
		/// Copies the selection as tab-separated text and returns false when there is none. With
		/// headers, the secondary unit name goes at the front and the primary unit name before the
		/// first line break.
		/// </summary>
		public bool CopyCells(bool copyHeader) {
			string output = ValueGrid.ExportSelectionText(copyHeader, true, '\t');
			if (output == null) {
				return false;
			}
			if (copyHeader) {
				if (!string.IsNullOrEmpty(SecondaryUnitPrefix.GetName()) && yAxisValues != null) {
					output = SecondaryUnitPrefix.GetName() + output;
				}
				if (!string.IsNullOrEmpty(PrimaryUnitPrefix.GetName()) && xAxisValues != null) {
					int index = output.IndexOf('\n');
					output = output.Insert(index, PrimaryUnitPrefix.GetName());
				}
			}
			ClipboardHelper.SetText(output);
			return true;
		}
		public void RefreshView(bool forceUpdate) {
			Redraw(forceUpdate);
		}
		/// <summary>
		/// Switches to newUnit and takes the main window's mode flags again, then redraws without
		/// taking rowValues.
		/// </summary>
		public void ApplyTuneSettings(Tune newUnit) {
			tune = newUnit;
			isCompareMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Compare;
			isDifferenceMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;
			UpdateCompareMode(isCompareMode);
			RefreshView(false);
			if (ValueGrid != null) {
				ValueGrid.FitWidthToCells();
			}
		}
		/// <summary>
		/// Writes the table to its tune and reads it back through RefreshView, so the cells show
		/// what the tune holds after the write. An axis view only refreshes here.
		/// </summary>
		private void StoreTableValues() {
			if (dataMode == DataMode.Table) {
				if (isDifferenceMode && !useAssignedTune) {
					// Turns shown differences back into absolute values: a shown 2.5 plus a
					// comparison value of 10 writes 12.5.
					ChartHelper.ReadValues(SourceName, unit, PrimaryUnitPrefix, SecondaryUnitPrefix, out double[,] _cache, out _, MainWindow2.GetComparisonTune());
					int sizeX = values.GetLength(0);
					int sizeY = values.GetLength(1);
					double[,] temp = new double[sizeX, sizeY];
					for (int i = 0; i < sizeX; i++) {
						for (int y = 0; y < sizeY; y++) {
							temp[i, y] = _cache[i, y] + values[i, y];
						}
					}
					values = temp;
				}
				if (useAssignedTune) {
					ChartHelper.WriteValues(SourceName, values, unit, tune);
				} else {
					ChartHelper.WriteValues(SourceName, values, unit, MainWindow2.GetTune());
				}
			}
			RefreshView(false);
		}
		/// <summary>
		/// Writes an axis view's breakpoints to its tune. It also hands the current format, and its
		/// decimal count to the parent's chart item, to the parent table so the parent's axis
		/// labels match.
		/// </summary>
		private void StoreAxisValues() {
			if (dataMode == DataMode.Axis) {
				int currentContentDecimals = DecimalFormatter.GetDecimalCount(valueFormat);
				if (parentView != null) {
					if (isPrimaryAxis) {
						parentView.primaryAxisFormat = valueFormat;
						if (parentView.chartItem != null) parentView.chartItem.primaryAxisDecimals = currentContentDecimals;
					} else {
						parentView.secondaryAxisFormat = valueFormat;
						if (parentView.chartItem != null) parentView.chartItem.secondaryAxisDecimals = currentContentDecimals;
					}
				}
				double[] flat = new double[values.GetLength(0)];
				// values is stored row-major, and with one column its first points doubles are
				// exactly values[i, 0], so BlockCopy flattens it.
				Buffer.BlockCopy(values, 0, flat, 0, sizeof(double) * flat.GetLength(0));
				ChartHelper.WriteValues(SourceName, flat, unit, tune);
			}
			RefreshView(false);
		}
		/// <summary>
		/// Commits an axis view's edits, then records a history entry for SourceName.
		/// </summary>
		public void CommitAndNotify() {
			StoreAxisValues();
			MainWindow2.GetLayout().GetHistory().Record(SourceName, dataMode == DataMode.Axis);
		}
		/// <summary>
		/// Applies input to values starting at a position, either given or taken from the active
		/// cell. Cells outside the table and null input entries are skipped. Read-only and compare
		/// mode change nothing, and a null input is read from the clipboard.
		/// </summary>
		public void ApplyEdit(CellOperation type, int? positionX, int? positionY, System.Nullable<double>[,] input) {
			if (isReadOnly || isCompareMode) {
				return;
			}
			if (ValueGrid.GetActiveCell() == null || !ValueGrid.GetActiveCell().RangeEnd.HasValue || !ValueGrid.GetActiveCell().RangeStart.HasValue) {
				if (!positionX.HasValue || !positionY.HasValue) {
					return;
				}
			}
			if (input == null) {
				input = DecimalFormatter.ReadClipboardValues();
				if (input == null) {
					return;
				}
			}
			int posX;
			int posY;
			if (positionX.HasValue && positionY.HasValue) {
				posX = positionX.Value;
				posY = positionY.Value;
			} else {
				// RangeEnd is the point index (the first index of values) and RangeStart the row.
				posX = ValueGrid.GetActiveCell().RangeEnd.Value;
				posY = ValueGrid.GetActiveCell().RangeStart.Value;
			}
			ValueGrid.ClearSelection(true);
			for (int x = 0; x < input.GetLength(0) && posX + x < values.GetLength(0); x++) {
				for (int y = 0; y < input.GetLength(1) && posY + y < values.GetLength(1); y++) {
					if (input[x, y].HasValue) {
						switch (type) {
						case CellOperation.Set:
							values[posX + x, posY + y] = input[x, y].Value;
							break;
						case CellOperation.Add:
							values[posX + x, posY + y] += input[x, y].Value;
							break;
						case CellOperation.Subtract:
							values[posX + x, posY + y] -= input[x, y].Value;
							break;
						case CellOperation.Multiply:
							values[posX + x, posY + y] *= input[x, y].Value;
							break;
						// Input 10 multiplies by 1.1; the half-percent case below multiplies by
						// 1.05 for the same input.
						case CellOperation.AddPercent:
							values[posX + x, posY + y] *= 1 + input[x, y].Value / 100;
							break;
						case CellOperation.AddHalfPercent:
							values[posX + x, posY + y] *= 1 + (input[x, y].Value / 200);
							break;
						// Any operation not listed, such as PasteSpecial, matches no case and
						// leaves the value as it is.
						case CellOperation.Average:
							values[posX + x, posY + y] = (values[posX + x, posY + y] + input[x, y].Value) / 2;
							break;
					}
					}
				}
			}
			// Tables write and redraw at once and record history. An axis view only redraws; its
			// values reach the tune through CommitAndNotify.
			if (dataMode != DataMode.Axis) {
				StoreTableValues();
			}
			if (dataMode == DataMode.Axis) {
				Redraw(false);
			}
			ValuesChanged?.Invoke(SourceName);
			if (dataMode != DataMode.Axis) {
				MainWindow2.GetLayout().GetHistory().Record(SourceName, dataMode == DataMode.Axis);
			}
		}
		/// <summary>
		/// Activates this control's host first, then raises Selected and then Activated.
		/// </summary>
		private void OnCanvasPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			FontHelper.Activate((System.Windows.Controls.Control)FontHelper.FindHost((System.Windows.Controls.Control)this));
			Selected?.Invoke(this);
			Activated?.Invoke(this);
		}
		#region IChartHost
		/// <summary>
		/// Maps the IChartHost members onto this class's methods; several of those do nothing or
		/// return empty results.
		/// </summary>
		public string GetTitle() => GetContentKey();
		public void SetTitle(string title) => SetDataFormat(title);
		public void SetBounds(double left, double top, double width, double height) => ArrangeLayout(left, top, width, height);
		public void SetChildValue(object value) { }
		public string Serialize() => GetDescription();
		public string[] GetChildUnitNames() => GetLinkedSources();
		public string[] GetLabelKeys() => GetSourceNames();
		public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnPreviewKeyDown(sender, e);
		public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
		public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => ApplyOperation(args, value);
		public void SetSelectedIndex(int index) => OnIndexChanged(index);
		public void SetSelected(bool selected) => SetReadOnly(selected);
		public void Reload(string first, string second) => ResetFormat(first, second);
		public HitTester.LayoutMode HitTest() => GetViewMode();
		#endregion

		public LayoutKind GetLayoutKind() {
			return LayoutKind.Bar;
		}
		/// <summary>
		/// Handler for a value typed into a cell. The number, rounded to valueFormat, goes to every
		/// selected cell with both indexes, not only the edited one. Any exception, such as a
		/// newValue that is not a double, is swallowed and the edit is dropped.
		/// </summary>
		public void SetCellValue(string value, object newValue, ValueCell position) {
			try {
				// An edited cell without both indexes is ignored.
				if (!position.RangeStart.HasValue || !position.RangeEnd.HasValue) {
					return;
				}
				double temp = (double)newValue;
				if (dataMode == DataMode.Axis) {
					foreach (ValueCell cell in ValueGrid.GetSelectedCells()) {
						if (!cell.RangeStart.HasValue) {
							continue;
						}
						position = cell;
						if (!position.RangeEnd.HasValue) {
							continue;
						}
						values[position.RangeEnd.Value, position.RangeStart.Value] = RoundToFormat(temp, valueFormat);
					}
					// An axis view only redraws here; a table writes, notifies, activates and
					// records history.
					RefreshView(false);
					ValuesChanged?.Invoke(SourceName);
				} else {
					foreach (ValueCell cell in ValueGrid.GetSelectedCells()) {
						if (cell.RangeStart.HasValue && cell.RangeEnd.HasValue) {
							values[cell.RangeEnd.Value, cell.RangeStart.Value] = RoundToFormat(temp, valueFormat);
						}
					}
					StoreTableValues();
					ValuesChanged?.Invoke(SourceName);
					Activated?.Invoke(this);
					MainWindow2.GetLayout().GetHistory().Record(SourceName, dataMode == DataMode.Axis);
				}
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Rounds through the formatted text, so a two-decimal format turns 3.14159 into 3.14. Both
		/// steps use the current culture; if parsing fails, the value comes back unchanged.
		/// </summary>
		private double RoundToFormat(double value, string format) {
			double result;
			try {
				result = System.Convert.ToDouble(value.ToString(format));
			} catch {
				result = value;
			}
			return result;
		}
		private void OnCopyClick(object sender, System.Windows.RoutedEventArgs e) {
			bool _ = CopyCells(false);
		}
		private void OnCopyWithHeaderClick(object sender, System.Windows.RoutedEventArgs e) {
			bool _ = CopyCells(true);
		}
		/// <summary>
		/// The paste items pass no position and no input, so ApplyEdit uses the active selection
		/// and the clipboard.
		/// </summary>
		private void OnPasteClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.Set, null, null, null);
		}
		private void OnPasteAddClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.Add, null, null, null);
		}
		private void OnPasteSubtractClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.Subtract, null, null, null);
		}
		private void OnPasteMultiplyClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.Multiply, null, null, null);
		}
		private void OnPastePercentClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.AddPercent, null, null, null);
		}
		private void OnPasteHalfPercentClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.AddHalfPercent, null, null, null);
		}

		private void OnPasteAverageClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.Average, null, null, null);
		}
		private void OnPasteSpecialClick(object sender, System.Windows.RoutedEventArgs args) {
			ApplyEdit(CellOperation.PasteSpecial, null, null, null);
		}

		/// <summary>
		/// Saves the selection as comma-separated text without headers. Any failure in the dialog,
		/// the export or the write shows a localized message.
		/// </summary>
		private void OnSaveToFileClick(object sender, System.Windows.RoutedEventArgs args) {
			try {
				Microsoft.Win32.SaveFileDialog saveFileDialog = new();
				saveFileDialog.Filter = Localizer.GetString(2070956533);
				System.Nullable<bool> result = saveFileDialog.ShowDialog();
				if (result.GetValueOrDefault()) {
					string output = ValueGrid.ExportSelectionText(false, false, ',');
					System.IO.File.WriteAllText(saveFileDialog.FileName, output);
				}
			} catch (System.Exception) {
				System.Windows.MessageBox.Show(Localizer.GetString(2071445457));
			}
		}

		/// <summary>
		/// Copies each primary breakpoint in the axis format, each followed by a localized
		/// separator, the last one included.
		/// </summary>
		private void OnCopyPrimaryAxisClick(object sender, System.Windows.RoutedEventArgs args) {
			if (xAxisValues == null) {
				return;
			}
			System.Text.StringBuilder sb = new();
			for (int i = 0; i < xAxisValues.Length; i++) {
				sb.Append(xAxisValues[i].ToString(primaryAxisFormat) + Localizer.GetString(2071181270));
			}
			ClipboardHelper.SetText(sb.ToString());
		}
		private void OnCopySecondaryAxisClick(object sender, System.Windows.RoutedEventArgs args) {
			if (yAxisValues == null) {
				return;
			}
			System.Text.StringBuilder sb = new();
			for (int i = 0; i < yAxisValues.Length; i++) {
				sb.Append(yAxisValues[i].ToString(secondaryAxisFormat) + Localizer.GetString(2071181270));
			}
			ClipboardHelper.SetText(sb.ToString());
		}
		/// <summary>
		/// The checks are independent, so each key is tested against every shortcut.
		/// </summary>
		public void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			int decimalPlaces;
			if (e.Key == System.Windows.Input.Key.C && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control) {
				CopyCells(false);
			}
			if (e.Key == System.Windows.Input.Key.V && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control && !isReadOnly && !isCompareMode) {
				ApplyEdit(CellOperation.Set, null, null, null);
			}
			if (e.Key == System.Windows.Input.Key.A && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control) {
				ValueGrid.SelectAllCells();
			}
			if (e.Key == System.Windows.Input.Key.Right || e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Left) {
				ValueGrid.HandleKeyNavigation(e.Key);
			}
			if (e.Key == System.Windows.Input.Key.Add || e.Key == System.Windows.Input.Key.Subtract || e.Key == System.Windows.Input.Key.OemPlus || e.Key == System.Windows.Input.Key.OemMinus) {
				bool stepSizeClick = (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift);
				// The format's length minus two, clamped to 0..10, is taken as the decimal count:
				// a format like "0.00" gives 2, a step of 0.01, and 0.05 with Shift.
				decimalPlaces = GraphLayoutHelper.Clamp(valueFormat.Length - 2, 0, 10);
				double stepSize = stepSizeClick ? (Math.Pow(0.1, decimalPlaces) * 5) : Math.Pow(0.1, decimalPlaces);
				if (e.Key == System.Windows.Input.Key.Add || e.Key == System.Windows.Input.Key.OemPlus) {
					ApplyOperation(GraphLayoutHelper.PointerArgs.Increment, stepSize);
				} else {
					// Minus uses Increment with a negative step instead of Decrement.
					ApplyOperation(GraphLayoutHelper.PointerArgs.Increment, -stepSize);
				}
			}
		}
		/// <summary>
		/// Replaces rowValues and redraws; compare is used as the fromRows flag, so true copies the
		/// new array into values.
		/// </summary>
		public void SetRowValues(double[] values, bool compare) {
			rowValues = values;
			Redraw(compare);
		}
		public void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
			// Starts editing the active cell with the typed text, except for four localized
			// strings or when no cell is active.
			if (ValueGrid.GetActiveCell() == null || e.Text == Localizer.GetString(2071445388) || e.Text == Localizer.GetString(2071097950) || e.Text == Localizer.GetString(2071445380) || e.Text == Localizer.GetString(2070991274)) {
				return;
			}
			ValueGrid.GetActiveCell().OpenEditor(e.Text);
		}
		/// <summary>
		/// Clicking the title opens the primary axis editor only when its menu item is enabled;
		/// BuildCells sets that item.
		/// </summary>
		private void OnTitleMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			if (editPrimaryAxisItem.IsEnabled && !isReadOnly && !isCompareMode) {
				OnEditPrimaryAxisClick(null, null);
			}
		}
		private void OnSubtitleMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			if (editSecondaryAxisItem.IsEnabled && !isReadOnly && !isCompareMode) {
				OnEditSecondaryAxisClick(null, null);
			}
		}
		/// <summary>
		/// percentDifference is the operand: it is added, subtracted, set, or used as a multiplier.
		/// Value and smoothing operations return in compare mode, but the decimal operations still
		/// run there. A read-only view returns at once unless it is in compare mode.
		/// </summary>
		public void ApplyOperation(GraphLayoutHelper.PointerArgs adjustment, double percentDifference) {
			ValueCell chosenCell;
			double temp = default;
			if (isReadOnly && !isCompareMode) {
				return;
			}
			int decimalPlaces;
			switch (adjustment) {
				case GraphLayoutHelper.PointerArgs.Increment:
				case GraphLayoutHelper.PointerArgs.Decrement:
				case GraphLayoutHelper.PointerArgs.Multiply:
				case GraphLayoutHelper.PointerArgs.Set:
					if (isCompareMode) {
						return;
					}
					foreach (ValueCell cell in ValueGrid.GetSelectedCells()) {
						chosenCell = cell;
						if (chosenCell.RangeStart.HasValue && chosenCell.RangeEnd.HasValue) {
							double existingNumber = values[chosenCell.RangeEnd.Value, chosenCell.RangeStart.Value];
							switch (adjustment) {
								case GraphLayoutHelper.PointerArgs.Increment:
									temp = existingNumber + percentDifference;
									break;
								case GraphLayoutHelper.PointerArgs.Decrement:
									temp = existingNumber - percentDifference;
									break;
								case GraphLayoutHelper.PointerArgs.Set:
									temp = percentDifference;
									break;
								case GraphLayoutHelper.PointerArgs.Multiply:
									temp = existingNumber * percentDifference;
									break;
								default:
									temp = existingNumber;
									break;
							}
							values[chosenCell.RangeEnd.Value, chosenCell.RangeStart.Value] = temp;
						}
					}
					break;
				case GraphLayoutHelper.PointerArgs.InterpolateAll:
				case GraphLayoutHelper.PointerArgs.InterpolateHorizontal:
				case GraphLayoutHelper.PointerArgs.InterpolateVertical:
				case GraphLayoutHelper.PointerArgs.Smooth:
				case GraphLayoutHelper.PointerArgs.SmoothHorizontal:
				case GraphLayoutHelper.PointerArgs.SmoothVertical:
					if (isCompareMode) {
						return;
					}
					var allCells = ValueGrid.GetSelectedCells();
					// With no selection, or a single selected cell, interpolation and smoothing
					// apply to the whole grid.
					if (ValueGrid.GetSelectedCells() == null || !ValueGrid.GetSelectedCells().Any() || ValueGrid.GetSelectedCells().Count == 1) {
						allCells = ValueGrid.Cells.Cast<ValueCell>().ToList();
					}
					decimalPlaces = DecimalFormatter.GetDecimalCount(valueFormat);
					GraphLayoutHelper.ApplyAdjustment(allCells, values, xAxisValues, yAxisValues, adjustment, decimalPlaces);
					break;
				case GraphLayoutHelper.PointerArgs.AddDecimal:
				case GraphLayoutHelper.PointerArgs.RemoveDecimal:
					// Adds or removes one decimal from the shown format and reformats every cell.
					var decimals = DecimalFormatter.GetDecimalCount(valueFormat);
					valueFormat = adjustment == GraphLayoutHelper.PointerArgs.AddDecimal ? DecimalFormatter.ToFormatString(decimals + 1) : DecimalFormatter.ToFormatString(decimals - 1);
					if (dataMode == DataMode.Table && chartItem != null) {
						valueFormat = DecimalFormatter.ToFormatString(chartItem.decimals);
					}
					for (int y = 0; y < cells.GetLength(0); y++) {
						for (int x = 0; x < cells.GetLength(1); x++) {
							cells[y, x].ApplyFormat(valueFormat);
						}
					}
					ValueGrid.FitWidthToCells();
					break;
			}
			// A change of decimals writes nothing to the tune, but ValuesChanged is still raised.
			if (adjustment != GraphLayoutHelper.PointerArgs.AddDecimal && adjustment != GraphLayoutHelper.PointerArgs.RemoveDecimal) {
				if (dataMode != DataMode.Axis) {
					StoreTableValues();
				}
			}
			ValuesChanged?.Invoke(SourceName);
			if (dataMode != DataMode.Axis) {
				MainWindow2.GetLayout().GetHistory().Record(SourceName, false);
			}
			if (dataMode == DataMode.Axis) {
				RefreshView(false);
			}
		}
		/// <summary>
		/// Removes the cell handlers and the grid's mouse handlers and drops ValueGrid; after this,
		/// Redraw and SetGridSelection return at once.
		/// </summary>
		public void Detach() {
			if (cells != null) {
				for (int i = 0; i < cells.GetLength(0); i++) {
					for (int j = 0; j < cells.GetLength(1); j++) {
						cells[i, j].OnValueChanged -= SetCellValue;
					}
				}
			}
			ValueGrid.DetachMouseHandlers();
			ValueGrid = null;
		}
		public void OnIndexChanged(int historyNumber) {
		}
		/// <summary>
		/// Reached through SetSelected: false clears the selection, and true does nothing.
		/// </summary>
		public void SetReadOnly(bool show) {
			if (!show) {
				ValueGrid.ClearSelection(true);
			}
		}
		public HitTester.LayoutMode GetViewMode() {
			return ValueGrid.GetHitTarget();
		}
		public void ResetFormat(string contentID = null, string contentName = null) {
		}
		/// <summary>
		/// Reloads the baseline, then redraws. In an axis view the baseline becomes the current
		/// values, so every cell loses its change colour. A table passes null, which Redraw treats
		/// like false.
		/// </summary>
		public void Reset() {
			LoadReferenceValues();
			if (dataMode == DataMode.Axis) {
				Redraw(false);
				return;
			}
			Redraw(null);
		}
		/// <summary>
		/// Finds the two paste items by their localized headers and enables each visible one only
		/// when the clipboard holds text.
		/// </summary>
		private void OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e) {
			System.Windows.Controls.MenuItem paste = FontHelper.FindMenuItem(((System.Windows.Controls.ItemsControl)((System.Windows.FrameworkElement)ValueGrid).ContextMenu).Items, Localizer.GetString(2071441732));
			System.Windows.Controls.MenuItem pasteValues = FontHelper.FindMenuItem(((System.Windows.Controls.ItemsControl)((System.Windows.FrameworkElement)ValueGrid).ContextMenu).Items, Localizer.GetString(2071441775));
			if (paste != null) {
				if (paste.Visibility == System.Windows.Visibility.Visible) {
					paste.IsEnabled = System.Windows.Clipboard.ContainsText();
				}
			}
			if (pasteValues != null && pasteValues.Visibility == System.Windows.Visibility.Visible) {
				pasteValues.IsEnabled = System.Windows.Clipboard.ContainsText();
			}
		}
		/// <summary>
		/// Clicking the overlay selects the whole grid and moves to its first cell.
		/// </summary>
		private void OnOverlayClick(object sender, System.Windows.RoutedEventArgs e) {
			if (SelectionOverlay.Visibility == System.Windows.Visibility.Visible) {
				ValueGrid.SelectAllCells();
				ValueGrid.SelectFirstCell();
			}
		}
		/// <summary>
		/// Hands the axis editor window to the grid as its mouse relay.
		/// </summary>
		public void SetGridSelection(CharacteristicWindow format) {
			if (ValueGrid == null) {
				return;
			}
			ValueGrid.SetMouseRelay(format);
		}
		public string GetFormat() {
			return valueFormat;
		}
		/// <summary>
		/// Replaces the value format, reformats every cell, and redraws; updateText is passed to
		/// Redraw as fromRows.
		/// </summary>
		public void SetFormat(string newDecimals, bool updateText) {
			valueFormat = newDecimals;
			for (int y = 0; y < cells.GetLength(0); y++) {
				for (int x = 0; x < cells.GetLength(1); x++) {
					cells[y, x].ApplyFormat(valueFormat);
				}
			}
			Redraw(updateText);
		}
	}
}
