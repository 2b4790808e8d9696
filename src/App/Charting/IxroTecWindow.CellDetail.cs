/*
 * Shows a set of tune characteristics as a grid with one row each: a label column, a value column
 * and, when the items ask for it, a unit column. Values are shown in a chosen target unit and
 * edited in it. Each constructor builds the cells from layout items and then computes reference
 * values, which ends in ReloadGrid. ReloadGrid refreshes labels, units and formats in
 * UpdateCellLabels, reads the current parameters and passes them through OnValuesUpdated to
 * DisplayValues, which tints every value that differs from its reference. Edits from cells, keys,
 * paste or gestures all end in WriteValue, which converts the value back to the source unit and
 * writes it to a tune. Row index i is shared by gridItems, cells, sourceUnits, targetUnits,
 * formats, referenceValues and currentValues, so these arrays must keep the same length and order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.RightsManagement;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace App.Charting
{
    public sealed partial class ParameterGridControl : UserControl, IChartHost, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Restores a grid from serialized LayoutState JSON. The order matters: the tune must be
        /// set before BuildCells reads characteristics from it, and layout overrides must be
        /// applied before the cells are labelled. UpdateReferenceValues needs the unit arrays that
        /// BuildCells fills through UpdateCellLabels.
        /// </summary>
        public ParameterGridControl(string json)
        {
            InitializeComponent();
            DataContext = (object)this;
            // SetTune also fixes the chart or verbal mode flags from the main window, and
            // UpdateCellLabels and DisplayValues branch on those flags.
            SetTune(MainWindow2.GetInstance().GetDisplayedTune());
            LayoutState state = System.Text.Json.JsonSerializer.Deserialize<LayoutState>(json, JsonOptions.Options);
            // Fills each item's possibleUnits, which the context menu offers later, from units
            // compatible with the characteristic's own unit.
            ApplyPossibleUnits(state);
            subwindowTitle = state.subwindowName;
            // Saved predefined settings for the active tab replace the label, target unit and
            // decimals stored in the JSON, for each item that has an entry.
            ApplyPredefinedLayout((IEnumerable<LayoutItem2>)state.groupSelectorItems);
            // Also decides from the items whether the unit column exists, so this has to run
            // before the column widths are sized.
            BuildCells(state.groupSelectorItems);
            // Saved width ratios are kept only if there is one for each column that BuildCells
            // decided on; otherwise the defaults are used.
            InitializeColumnWidths(state.columnWidths);
            // -1 recomputes the references for all rows and then reloads the grid, so values
            // appear as soon as the control is built.
            UpdateReferenceValues(-1);
            // DetachFromGrid removes this same handler.
            grid.SelectionChanged += new HeatmapGrid.SelectionChangedHandler(OnSelectionChanged);
        }

        /// <summary>
        /// Builds a grid from the items of a layout parameter window. The title is fixed, no
        /// predefined layout overrides are applied, and default column ratios are used because no
        /// saved widths are passed.
        /// </summary>
        public ParameterGridControl(LayoutParameterWindow window)
        {
            InitializeComponent();
            DataContext = (object)this;
            SetTune(MainWindow2.GetInstance().GetDisplayedTune());
            subwindowTitle = "Initialization Values";
            // The items are copied into a new list, so later changes to row labels do not reach
            // the window's own collection.
            BuildCells(window.Items.ToList<LayoutItem2>());
            InitializeColumnWidths((double[])null);
            UpdateReferenceValues(-1);
            grid.SelectionChanged += new HeatmapGrid.SelectionChangedHandler(OnSelectionChanged);
        }

        /// <summary>
        /// Builds a one-row grid for a single named characteristic of a given tune. The tune is
        /// assigned directly instead of through SetTune, so isChartTuning and isVerbalTuning keep
        /// their default false and DisplayValues takes its live-source branch. writeToSource makes
        /// WriteValue write into this tune instead of the main window's tune.
        /// </summary>
        public ParameterGridControl(string characteristicName, Tune source, TuneComparisonWindow comparisonWindow, bool readOnly, bool writeToSource = false)
        {
            InitializeComponent();
            DataContext = (object)this;
            tune = source;
            isReadOnly = readOnly;
            isLiveSource = true;
            writeToOwnTune = writeToSource;
            Characteristic2 characteristic = source.GetCharacteristic(characteristicName);
            // When the tune has no such characteristic, no cells are built and gridItems stays
            // unset; only the selection handler is attached.
            if (characteristic != null)
            {
                List<LayoutItem2> list = new List<LayoutItem2>()
                {
                    new LayoutItem2()
                    {
                        // Decimals and target unit come from the characteristic itself, so the
                        // value starts out in its own unit.
                        characteristicName = characteristicName,
                        decimals = characteristic.GetDecimals(),
                        targetUnitStr = characteristic.Unit!
                    }
                };
                BuildCells(list);
                InitializeColumnWidths((double[])null);
                grid.SetRowAxisData(comparisonWindow);
                // A read-only grid hides its whole context menu, which also hides copy and paste.
                if (readOnly)
                {
                    ((UIElement)grid.ContextMenu).Visibility = Visibility.Collapsed;
                }
                // Both operands are bool, so the non-short-circuit & gives the same result as &&.
                // In an editable grid that writes to its own tune, the copy and paste cell entries
                // are hidden.
                if (!readOnly & writeToSource)
                {
                    ((UIElement)FontHelper.FindMenuItem(((ItemsControl)grid.ContextMenu)!.Items, "Copy Cell"))!.Visibility = Visibility.Collapsed;
                    ((UIElement)FontHelper.FindMenuItem(((ItemsControl)grid.ContextMenu)!.Items, "Paste Cell"))!.Visibility = Visibility.Collapsed;
                }
                UpdateReferenceValues(-1);
            }
            // Attached whether or not a row was built.
            grid.SelectionChanged += new HeatmapGrid.SelectionChangedHandler(OnSelectionChanged);
        }
        #endregion

        #region Fields

        private string subwindowTitle;
        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Unit symbols offered in the context menu for the active row. OnContextMenuOpening sets
        /// it.
        /// </summary>
        private List<string> units;
        /// <summary>
        /// Called with the characteristic name after a successful write and after each gesture in
        /// OnValueAdjusted.
        /// </summary>
        public CharacteristicChangedHandler characteristicChanged;
        /// <summary>
        /// Called with this control from OnPreviewMouseDown, after focus has been moved.
        /// </summary>
        public CloseRequestedHandler closeRequested;
        private Tune tune;
        /// <summary>
        /// One layout item per row, in row order. Labels filled in by BuildCells and changes to
        /// decimals or units are written back into these items, so SerializeState saves them.
        /// </summary>
        public List<LayoutItem2> gridItems;
        /// <summary>
        /// Width of each column as a share of the grid width. ResizeGrid turns these into pixels,
        /// and OnColumnLayoutChanged updates them after the user drags a column.
        /// </summary>
        public double[] columnWidthRatios;
        /// <summary>
        /// Numeric format string for each row, built from its decimals. It is used both to display
        /// the value and to round values before they are compared with their reference.
        /// </summary>
        private string[] formats;
        /// <summary>
        /// Unit each characteristic is stored in. Entries stay null for rows whose characteristic
        /// could not be found.
        /// </summary>
        private UnitDefinition[] sourceUnits;
        /// <summary>
        /// Unit the row is displayed in. It falls back to the source unit when the item's unit
        /// cannot be parsed.
        /// </summary>
        private UnitDefinition[] targetUnits;
        /// <summary>
        /// Last parameter array accepted by OnValuesUpdated. PasteFromClipboard checks whether a
        /// row has a value, and whether it is a verbal table, from this array.
        /// </summary>
        private CharacteristicBase[] currentValues;
        /// <summary>
        /// Pixel widths that ResizeGrid computes. They stay zero until the first resize.
        /// </summary>
        private double[] columnWidths;
        private bool isReadOnly;
        private bool isChartTuning;
        private bool isVerbalTuning;
        /// <summary>
        /// Chooses between the two branches of DisplayValues. Only the single-characteristic
        /// constructor sets it.
        /// </summary>
        private bool isLiveSource;
        /// <summary>
        /// When true, WriteValue writes to this.tune instead of the main window's tune.
        /// </summary>
        private bool writeToOwnTune;
        /// <summary>
        /// Cells indexed as [row, column]. Column 0 is the label, 1 the value and 2 the unit
        /// symbol, which exists only when showUnitColumn is true.
        /// </summary>
        private ValueCell[,] cells;
        /// <summary>
        /// Original value of each row in its target unit. A null entry means no original exists,
        /// and DisplayValues then compares against 0.
        /// </summary>
        private double?[] referenceValues;
        /// <summary>
        /// BuildCells overwrites this from the items, so the initial true only matters before that
        /// call.
        /// </summary>
        private bool showUnitColumn = true;
        /// <summary>
        /// Smallest size ResizeGrid will apply. Smaller requests are raised to 100 by 50.
        /// </summary>
        private double minimumWidth = 100.0;
        private double minimumHeight = 50.0;
        private SolidColorBrush backgroundBrush = BrushFactory.CreateBrush(Colors.Transparent);
        private FontFamily labelFont = FontHelper.GetFontFamily("Courier New");
        private int labelFontSize = 12;
        private FontFamily valueFont = FontHelper.GetFontFamily("Verdana");
        private int valueFontSize = 12;
        #endregion

        #region Properties

        /// <summary>
        /// Setting the list raises change notices for both context-menu visibility properties, so
        /// their bindings read the new values again.
        /// </summary>
        public List<string> Units
        { // Context Menu Properties
            get
            {
                return units;
            }
            set
            {
                this.units = value;
                RaisePropertyChanged("IsDecimalsContextMenuVisible");
                RaisePropertyChanged("IsUnitsContextMenuVisible");
            }
        }
        /// <summary>
        /// Visible only when at least one unit is offered. A null list and an empty list both
        /// collapse the unit submenu.
        /// </summary>
        public Visibility IsUnitsContextMenuVisible
        {
            get
            {
                if (Units != null && Units.Any())
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Follows CanChangeDecimals, so the decimals entries show only for an active row whose
        /// characteristic exists in the main tune and is not a verbal table.
        /// </summary>
        public Visibility IsDecimalsContextMenuVisible
        {
            get
            {
                if (CanChangeDecimals())
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region Methods

        public double GetMinimumHeight()
        {
            return this.minimumHeight;
        }

        public double GetMinimumWidth()
        {
            return this.minimumWidth;
        }

        public string GetSubwindowTitle()
        {
            return this.subwindowTitle;
        }

        public void SetSubwindowTitle(string title)
        {
            this.subwindowTitle = title;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Adds and removes handlers without a lock. Each pass builds a new combined delegate from
        /// a snapshot and swaps it in with CompareExchange only if the field still holds that
        /// snapshot. If another thread changed it meanwhile, the loop retries with the newer value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        /// <summary>
        /// Stores the tune and sets the mode flags from the main window's current view mode.
        /// Because the mode is a single value, at most one flag ends up true.
        /// </summary>
        private void SetTune(Tune source)
        {
            this.tune = source;
            if (MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.ChartTunning)
                this.isChartTuning = true;
            else
                this.isChartTuning = false;
            if (MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.VerbalTuning)
                this.isVerbalTuning = true;
            else
                this.isVerbalTuning = false;
        }

        /// <summary>
        /// Defers a tune switch and reload to the dispatcher at Input priority. The tune and this
        /// control are captured in a DispatchContext whose Run does the work. The mode flags are
        /// read again when it runs, not when it is queued.
        /// </summary>
        public void RefreshLater(Tune source)
        {
            DispatchContext context = new DispatchContext();
            context.owner = this;
            context.source = source;
            base.Dispatcher.BeginInvoke(new Action(context.Run), DispatcherPriority.Input, Array.Empty<object>());
        }

        /// <summary>
        /// An empty selection does not update the selection info.
        /// </summary>
        private void OnSelectionChanged(List<ValueCell> selectedCells)
        {
            if (selectedCells.Count > 0)
                MainWindow2.GetContentView().UpdateSelectionInfo();
        }

        /// <summary>
        /// Refreshes each row's label, tooltip, units, format and value-cell kind for the current
        /// mode. The unit and format arrays are created new on each call, so a row that leaves
        /// through an unavailable branch keeps null entries in them.
        /// </summary>
        private void UpdateCellLabels()
        {
            this.sourceUnits = new UnitDefinition[this.gridItems.Count];
            this.targetUnits = new UnitDefinition[this.gridItems.Count];
            this.formats = new string[this.gridItems.Count];
            for (int i = 0; i < this.gridItems.Count; i = checked(i + 1))
            {
                // In chart tuning a row counts as unavailable when the comparison tune lacks the
                // characteristic. Its label gets the hover brush and its value cell is cleared.
                if (this.isChartTuning)
                {
                    Characteristic2 comparison = MainWindow2.GetComparisonTune().GetCharacteristic(gridItems[i].characteristicName);
                    if (comparison == null)
                    {
                        cells[i, 0].SetEmpty();
                        cells[i, 0].ApplyValueWithTooltip((object)this.gridItems[i].itemName, this.gridItems[i].itemName + " is not available for subscribed Chart tune");
                        cells[i, 0].ApplyStyle((Brush)this.backgroundBrush, (Brush)ThemeBrushes.GetHoverBrush(), this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), false);
                        this.cells[i, 1].SetFormattedNumber(this.formats[i], default(double?), default(double?));
                        continue;
                    }
                }
                else if (this.isVerbalTuning)
                {
                    // Verbal tuning needs the characteristic in both the main tune and the
                    // comparison tune.
                    Characteristic2 current = MainWindow2.GetTune().GetCharacteristic(gridItems[i].characteristicName);
                    Characteristic2 comparison = MainWindow2.GetComparisonTune().GetCharacteristic(gridItems[i].characteristicName);
                    if (current == null || comparison == null)
                    {
                        cells[i, 0].SetEmpty();
                        cells[i, 0].ApplyValueWithTooltip((object)this.gridItems[i].itemName, this.gridItems[i].itemName + " is not available for Verbal tune");
                        cells[i, 0].ApplyStyle((Brush)this.backgroundBrush, (Brush)ThemeBrushes.GetHoverBrush(), this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), false);
                        this.cells[i, 1].SetFormattedNumber(this.formats[i], default(double?), default(double?));
                        continue;
                    }
                }
                // Labels, limits and units come from this grid's own tune.
                Characteristic2 characteristic = this.tune.GetCharacteristic(this.gridItems[i].characteristicName);
                bool isLiveTunable = false;
                // Rows are marked live-tunable only while live tuning is on.
                if (MainWindow2.GetInstance().IsLiveTuningTurnedOn)
                    isLiveTunable = characteristic != null && characteristic.IsLiveTunable;
                if (characteristic == null)
                {
                    this.cells[i, 0].SetEmpty();
                    // The tooltip names the kind of source: a live tune for the
                    // single-characteristic grid, a snapshot otherwise.
                    if (isLiveSource)
                        cells[i, 0].ApplyValueWithTooltip((object)this.gridItems[i].itemName, this.gridItems[i].itemName + " is not available for subscribed Live Tune");
                    else
                        cells[i, 0].ApplyValueWithTooltip((object)this.gridItems[i].itemName, this.gridItems[i].itemName + " is not available for subscribed Snapshot");
                    this.cells[i, 0].ApplyStyle((Brush)this.backgroundBrush, (Brush)ThemeBrushes.GetHoverBrush(), this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), isLiveTunable);
                    this.cells[i, 1].SetFormattedNumber(this.formats[i], default(double?), default(double?));
                }
                else
                {
                    string label = string.Empty;
                    // A blank item name is replaced by the characteristic's display name and
                    // stored back into the item, so the name is serialized.
                    if (string.IsNullOrWhiteSpace(this.gridItems[i].itemName))
                    {
                        label = ((characteristic != null) ? characteristic.DisplayName : string.Empty);
                        this.gridItems[i].itemName = label;
                    }
                    else
                        label = this.gridItems[i].itemName;

                    this.cells[i, 0].SetEmpty();
                    this.cells[i, 0].ApplyValueWithTooltip((object)label, characteristic!.Description);
                    this.cells[i, 0].ApplyStyle((Brush)this.backgroundBrush, (Brush)ThemeBrushes.ControlBrush, this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), isLiveTunable);
                    // The source unit comes from the characteristic and the target unit from the
                    // item, each parsed with a different flag.
                    this.sourceUnits[i] = UnitConverter.ParseUnit(characteristic!.Unit, false);
                    this.targetUnits[i] = UnitConverter.ParseUnit(this.gridItems[i].targetUnitStr, true);
                    this.formats[i] = DecimalFormatter.GetFormatString(this.gridItems[i].decimals);
                    // An unknown or unparsable target unit falls back to the source unit, so the
                    // value is shown in the characteristic's own unit.
                    if (this.targetUnits[i] == null || this.targetUnits[i] == UnitConverter.Unknown)
                        this.targetUnits[i] = this.sourceUnits[i]!;
                    // Only chart tuning looks up the main tune's copy. In every other mode
                    // tuneCharacteristic stays null.
                    Characteristic2 tuneCharacteristic = null;
                    if (this.isChartTuning)
                        tuneCharacteristic = MainWindow2.GetTune().GetCharacteristic(this.gridItems[i].characteristicName);
                    // A verbal table shows its entries as choices. They are read-only when the
                    // grid is read-only or in chart tuning.
                    if (characteristic!.TableInfo.Kind == InterpolationMode.TAB_VERB)
                    {
                        SortedList<float, string> entries = ((SortedFloatTable)characteristic!.TableInfo.Data!).Entries;
                        cells[i, 1].SetOptions(entries, isReadOnly || isChartTuning);
                    }
                    else if ((isChartTuning || isVerbalTuning) && ((characteristic != null && characteristic!.TableInfo.Kind == InterpolationMode.TAB_VERB) ^ (tuneCharacteristic != null && tuneCharacteristic!.TableInfo.Kind == InterpolationMode.TAB_VERB)))
                    {
                        // This branch runs only when exactly one side is a verbal table. The first
                        // branch already catches a verbal characteristic, and tuneCharacteristic
                        // is null outside chart tuning, so in practice this branch fires only in
                        // chart tuning when the main tune's copy is verbal and this tune's is not.
                        // Its entries are then used.
                        SortedList<float, string> entries = ((characteristic != null && characteristic!.TableInfo.Kind == InterpolationMode.TAB_VERB) ? (((SortedFloatTable)characteristic!.TableInfo.Data!).Entries) : (((SortedFloatTable)tuneCharacteristic!.TableInfo.Data!).Entries));
                        cells[i, 1].SetOptions(entries, isReadOnly || isChartTuning);
                    }
                    else
                    {
                        // Editable numeric rows get the characteristic's minimum and maximum
                        // converted into the target unit as their allowed range. Read-only rows
                        // get a plain formatted number.
                        if (isReadOnly || isChartTuning)
                            this.cells[i, 1].SetFormattedNumber(this.formats[i], default(double?), default(double?));
                        else
                            this.cells[i, 1].SetFormattedRange(this.formats[i], UnitConverter.ConvertValue(characteristic!.Minimum, this.sourceUnits[i]!, this.targetUnits[i]!), UnitConverter.ConvertValue(characteristic!.Maximum, this.sourceUnits[i]!, this.targetUnits[i]!));
                    }
                    // The unit column shows the symbol of the target unit, which may be the source
                    // unit after the fallback above.
                    if (this.showUnitColumn)
                        this.cells[i, 2].ApplyValueWithTooltip((object)this.targetUnits[i]!.GetSymbol(), (string)null);
                }
            }
        }

        /// <summary>
        /// Takes the column widths as shares of the grid width (saved ones when they cover every
        /// column, else the defaults) and makes room for their pixel widths.
        /// </summary>
        private void InitializeColumnWidths(double[] ratios)
        {
            // A saved array longer than the column count is kept, and ResizeGrid reads only the
            // first two or three entries.
            int columnCount = this.showUnitColumn ? 3 : 2;
            if (ratios == null || ratios.Length < columnCount)
            {
                ratios = this.showUnitColumn ? new double[] { 0.5, 0.3, 0.2 } : new double[] { 0.65, 0.35 };
            }
            this.columnWidthRatios = ratios;
            // Filled by ResizeGrid. Until then every width is zero.
            this.columnWidths = new double[columnCount];
        }

        /// <summary>
        /// Creates the cells for the given items and wires up the value cells. Then
        /// UpdateCellLabels fills in labels, units and formats, so this.tune must already be set.
        /// </summary>
        private void BuildCells(List<LayoutItem2> items)
        {
            // The unit column exists only if some item's characteristic name equals the special
            // unit-column key.
            bool hasUnitColumn = items.Any(item => item.characteristicName == CharacteristicKeys.UnitColumn);
            this.showUnitColumn = hasUnitColumn;
            this.gridItems = items;
            this.cells = new ValueCell[items.Count, this.showUnitColumn ? 3 : 2];
            // Cells are created in one batch and handed out row by row. Row i takes the cells from
            // index i*columns onward; with three columns, row 2 takes cells 6, 7 and 8.
            ValueCell[] created = ValueCell.CreateRange(items.Count * (this.showUnitColumn ? 3 : 2));
            for (int i = 0; i < items.Count; i = checked(i + 1))
            {
                Characteristic2 characteristic = this.tune.GetCharacteristic(items[i].characteristicName);
                string label = string.Empty;
                if (string.IsNullOrWhiteSpace(items[i].itemName))
                {
                    // If the characteristic is missing, the blank name is kept as it is.
                    label = ((characteristic != null) ? characteristic.DisplayName : items[i].itemName);
                    items[i].itemName = label;
                }
                else
                    label = items[i].itemName;

                // A missing characteristic gets a fallback tooltip built from the item name, and
                // the hover brush as its text colour.
                string? tooltip = (characteristic != null) ? characteristic.Description : (items[i].itemName + " decimals");
                Brush foreground = (characteristic != null) ? ThemeBrushes.ControlBrush : ThemeBrushes.GetHoverBrush();
                bool isLiveTunable = false;
                if (MainWindow2.GetInstance().IsLiveTuningTurnedOn)
                    isLiveTunable = characteristic != null && characteristic.IsLiveTunable;
                this.cells[i, 0] = created[i * (this.showUnitColumn ? 3 : 2)];
                this.cells[i, 0].SetEmpty();
                this.cells[i, 0].ApplyValueWithTooltip((object)label, tooltip);
                this.cells[i, 0].ApplyStyle((Brush)this.backgroundBrush, foreground, this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), isLiveTunable);
                this.cells[i, 1] = created[i * (this.showUnitColumn ? 3 : 2) + 1];
                this.cells[i, 1].SetEmpty();
                this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, foreground, this.labelFont, (double)this.labelFontSize, new HorizontalAlignment?(HorizontalAlignment.Right), false);
                this.cells[i, 1].ApplyValue((object)string.Empty);
                // Only value cells report edits, through OnCellValueChanged.
                this.cells[i, 1].OnValueChanged += new ValueCell.ValueChangedHandler(OnCellValueChanged);
                if (this.showUnitColumn)
                {
                    this.cells[i, 2] = created[i * 3 + 2];
                    this.cells[i, 2].SetEmpty();
                    this.cells[i, 2].ApplyStyle((Brush)this.backgroundBrush, foreground, this.labelFont, (double)this.labelFontSize, default(HorizontalAlignment?), false);
                    this.cells[i, 2].ApplyValue((object)string.Empty);
                }
            }
            // Replaces the label text set above with the mode-specific label and sets up each
            // value cell.
            this.UpdateCellLabels();
        }

        /// <summary>
        /// Applies saved per-tab settings (label, unit and decimals) to the items. Nothing happens
        /// without a layout or an active tab, in Dynamic layout groups (where SavePredefinedLayout
        /// also does nothing), or for an empty item list.
        /// </summary>
        private void ApplyPredefinedLayout(IEnumerable<LayoutItem2>? items)
        {
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetActiveTab() == null || (MainWindow2.GetLayout().GetGroupType() == LayoutGroupKind.Dynamic))
            {
                return;
            }

            if (items == null || !items.Any())
            {
                return;
            }

            foreach (var item in items)
            {
                // Settings are looked up by group type, active tab name and characteristic name.
                // Items without an entry keep their current values.
                PredefinedLayoutParameter? parameter = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<PredefinedLayoutParameter>(MainWindow2.GetLayout().GetGroupType(), MainWindow2.GetLayout().GetActiveTab()!.Name, item.characteristicName);
                if (parameter == null)
                    continue;
                item.itemName = parameter.Label;
                item.targetUnitStr = parameter.UnitSymbol;
                item.decimals = parameter.Decimals;
            }
        }

        /// <summary>
        /// Computes each row's reference value from the main tune's original parameter, converted
        /// into the row's target unit, and then reloads the grid. A row index updates only that
        /// entry and needs the array from an earlier -1 call. -1 rebuilds the whole array.
        /// </summary>
        private void UpdateReferenceValues(int row)
        {
            // The single-row path does not check the units for null. The full path below does, and
            // stores null for those rows.
            if (row > -1)
            {
                CharacteristicBase original = MainWindow2.GetTune().GetOriginalParameter(this.gridItems[row].characteristicName);
                if (original != null && original.Value != null)
                {
                    this.referenceValues[row] = UnitConverter.ConvertValue((double)original.Value!, this.sourceUnits[row]!, this.targetUnits[row]!);
                }
                else
                {
                    this.referenceValues[row] = default(double?);
                }
            }
            else
            {
                // The array is replaced, so its length follows the current row count.
                this.referenceValues = new double?[this.gridItems.Count];
                CharacteristicBase[] originals = new CharacteristicBase[this.gridItems.Count];
                for (int i = 0; i < this.gridItems.Count; i = checked(i + 1))
                {
                    originals[i] = MainWindow2.GetTune().GetOriginalParameter(this.gridItems[i].characteristicName);
                    if (originals[i] != null && originals[i].Value != null && this.sourceUnits[i] != null && this.targetUnits[i] != null)
                        this.referenceValues[i] = UnitConverter.ConvertValue((double)originals[i].Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                    else
                        this.referenceValues[i] = default(double?);
                }
            }
            // Runs on both paths, so every reference change is displayed at once.
            this.ReloadGrid();
        }

        /// <summary>
        /// Fills possibleUnits for each saved item from the units compatible with its
        /// characteristic's unit in the main tune. Items the tune lacks keep whatever list the JSON
        /// held.
        /// </summary>
        private void ApplyPossibleUnits(LayoutState state)
        {
            if (state == null || state.groupSelectorItems == null)
            {
                return;
            }

            foreach (LayoutItem2 item in state.groupSelectorItems)
            {
                Characteristic2 characteristic = MainWindow2.GetTune().GetCharacteristic(item.characteristicName);
                if (characteristic == null)
                    continue;
                UnitDefinition unit = UnitConverter.ParseUnit(characteristic.Unit, false);
                // OnContextMenuOpening treats a list holding only one empty string as having no
                // units.
                item.possibleUnits = UnitConverter.GetCompatibleUnits(unit);
            }
        }

        /// <summary>
        /// Only width and height are used. Both are raised to the minimum size, then applied to the
        /// control and the grid, and the column ratios are turned into pixel widths.
        /// </summary>
        public void ResizeGrid(double left, double top, double width, double height)
        {
            try
            {
                if (width < this.minimumWidth)
                {
                    width = this.minimumWidth;
                }
                if (height < this.minimumHeight)
                {
                    height = this.minimumHeight;
                }

                this.Width = width;
                this.Height = height;
                this.grid.Width = width;
                this.grid.Height = height;
                // Widths are cut to whole pixels, so the columns can fall short of the full width.
                // At width 257 with ratios 0.5, 0.3 and 0.2 they come to 128, 77 and 51, a total
                // of 256. Any exception here, including the checked overflow, is caught by the
                // empty catch, and the layout is then left as it was.
                this.columnWidths[0] = (double)checked((int)(this.columnWidthRatios[0] * width));
                this.columnWidths[1] = (double)checked((int)(this.columnWidthRatios[1] * width));
                if (this.showUnitColumn)
                {
                    this.columnWidths[2] = (double)checked((int)(this.columnWidthRatios[2] * width));
                }
                this.grid.SetColumnWidths(this.columnWidths);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes each row's value into its value cell and tints the cells that differ from their
        /// reference. The grid's own characteristics use the first branch, which also handles chart
        /// and verbal modes. The live single-characteristic grid uses the second, simpler branch.
        /// Each row runs inside its own try, so a failing row is skipped and the rest are still
        /// shown.
        /// </summary>
        private void DisplayValues(CharacteristicBase[] values)
        {
            if (false == this.isLiveSource)
            {
                for (int i = 0; i < values.Length; i = checked(i + 1))
                {
                    try
                    {
                        if (values[i] != null)
                        {
                            _ = MainWindow2.GetInstance().SelectedTuneViewMode;
                            double value = 0.0;
                            // value stays 0 unless both units of the row are known.
                            if (this.sourceUnits[i] != null)
                            {
                                if (this.targetUnits[i] != null)
                                {
                                    value = UnitConverter.ConvertValue((double)values[i]!.Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                                }
                            }
                            // Chart tuning blanks the row when the comparison tune lacks the
                            // characteristic, and clamps values for verbal tables.
                            if (this.isChartTuning)
                            {
                                Characteristic2 comparison = MainWindow2.GetComparisonTune().GetCharacteristic(this.gridItems[i].characteristicName);
                                if (comparison == null)
                                {
                                    this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                    this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                                    continue;
                                }
                                else
                                {
                                    Characteristic2? current = MainWindow2.GetTune().GetCharacteristic(this.gridItems[i].characteristicName);
                                    if (current != null)
                                    {
                                        // Exactly one side is a verbal table, so the verbal side's
                                        // entries are used. A value that is not a key and is
                                        // greater than Count-1 is replaced by the last key. For
                                        // keys 0, 1 and 2, a value of 5 becomes 2; 1.5 is not a
                                        // key but is not above 2, so it is kept.
                                        if (current!.TableInfo.Kind == InterpolationMode.TAB_VERB ^ comparison!.TableInfo.Kind == InterpolationMode.TAB_VERB)
                                        {
                                            SortedList<float, string> entries = (current != null && current!.TableInfo.Kind == InterpolationMode.TAB_VERB) ? (((SortedFloatTable)current!.TableInfo.Data!).Entries) : (((SortedFloatTable)comparison!.TableInfo.Data!).Entries);
                                            if (!entries.ContainsKey((float)value) && value > checked(entries.Count - 1))
                                            {
                                                KeyValuePair<float, string> lastEntry = entries.LastOrDefault<KeyValuePair<float, string>>();
                                                value = (double)lastEntry.Key;
                                            }
                                        }
                                        else if (comparison!.TableInfo.Kind == InterpolationMode.TAB_VERB && current!.TableInfo.Kind == InterpolationMode.TAB_VERB)
                                        {
                                            // When both sides are verbal tables, the same clamp is
                                            // applied against the comparison tune's entries.
                                            SortedList<float, string> comparisonEntries = ((SortedFloatTable)comparison!.TableInfo.Data!).Entries;
                                            if (!comparisonEntries.ContainsKey((float)value) && value > checked(comparisonEntries.Count - 1))
                                            {
                                                KeyValuePair<float, string> lastEntry = comparisonEntries.LastOrDefault<KeyValuePair<float, string>>();
                                                value = (double)lastEntry.Key;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (this.isVerbalTuning)
                            {
                                // Verbal tuning shows the difference between the main tune's value
                                // and the comparison tune's value, both in the target unit.
                                Characteristic2 currentCharacteristic = MainWindow2.GetTune().GetCharacteristic(this.gridItems[i].characteristicName);
                                Characteristic2 comparisonCharacteristic = MainWindow2.GetComparisonTune().GetCharacteristic(this.gridItems[i].characteristicName);
                                // If either tune lacks the characteristic, the row is blanked and
                                // skipped.
                                if (currentCharacteristic != null && comparisonCharacteristic != null)
                                {
                                    CharacteristicBase currentParameter = MainWindow2.GetTune().GetParameter(this.gridItems[i].characteristicName);
                                    CharacteristicBase comparisonParameter = MainWindow2.GetComparisonTune().GetParameter(this.gridItems[i].characteristicName);
                                    double currentValue = UnitConverter.ConvertValue((double)currentParameter!.Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                                    double comparisonValue = UnitConverter.ConvertValue((double)comparisonParameter!.Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                                    // When either side is a verbal table, no difference can be
                                    // shown. The cell shows the entries as read-only choices with
                                    // no value, and the row skips the tinting and the dependency
                                    // update below.
                                    if (currentCharacteristic.TableInfo.Kind == InterpolationMode.TAB_VERB && comparisonCharacteristic.TableInfo.Kind == InterpolationMode.TAB_VERB)
                                    {
                                        SortedList<float, string> entries = ((SortedFloatTable)currentCharacteristic!.TableInfo.Data!).Entries;
                                        this.cells[i, 1].SetOptions(entries, true);
                                        this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                                        this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                        continue;
                                    }
                                    else if (currentCharacteristic.TableInfo.Kind == InterpolationMode.TAB_VERB ^ comparisonCharacteristic.TableInfo.Kind == InterpolationMode.TAB_VERB)
                                    {
                                        SortedList<float, string> entries = ((currentCharacteristic != null && currentCharacteristic!.TableInfo.Kind == InterpolationMode.TAB_VERB) ? (((SortedFloatTable)currentCharacteristic!.TableInfo.Data!).Entries) : (((SortedFloatTable)comparisonCharacteristic!.TableInfo.Data!).Entries));
                                        this.cells[i, 1].SetOptions(entries, true);
                                        this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                                        this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                        continue;
                                    }
                                    else
                                    {
                                        // For example, 12 in the main tune and 10 in the
                                        // comparison tune show as 2. WriteValue adds the
                                        // comparison value back before writing.
                                        value = currentValue - comparisonValue;
                                    }
                                }
                                else
                                {
                                    this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                    this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                                    continue;
                                }
                            }
                            else
                            {
                                // Normal mode blanks rows whose characteristic the main tune
                                // lacks. The value shown is the one passed in, converted into the
                                // target unit.
                                if (MainWindow2.GetTune().GetCharacteristic(this.gridItems[i].characteristicName) == null)
                                {
                                    this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                    this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                                    continue;
                                }
                                value = UnitConverter.ConvertValue((double)values[i]!.Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                            }

                            // Both numbers are formatted with the row's format and parsed back, so
                            // only differences visible at the shown decimals tint the cell. With
                            // one decimal, a reference of 3.04 and a value of 3.02 both become 3.0
                            // and stay untinted, while 3.06 becomes 3.1 and is tinted. A missing
                            // reference compares as 0.
                            if (this.referenceValues != null)
                            {
                                double referenceValue = 0.0;
                                if (this.referenceValues[i].HasValue)
                                {
                                    referenceValue = Convert.ToDouble(this.referenceValues[i]!.Value.ToString(this.formats[i]));
                                }
                                double roundedValue = Convert.ToDouble(value.ToString(this.formats[i]));
                                if (roundedValue != referenceValue)
                                {
                                    Characteristic2 characteristic = MainWindow2.GetTune().GetCharacteristic(this.gridItems[i].characteristicName);
                                    if (characteristic == null)
                                    {
                                        this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                    }
                                    else
                                    {
                                        double minimum = UnitConverter.ConvertValue(characteristic!.Minimum, this.sourceUnits[i]!, this.targetUnits[i]!);
                                        double maximum = UnitConverter.ConvertValue(characteristic!.Maximum, this.sourceUnits[i]!, this.targetUnits[i]!);
                                        // The tint depends on the reference, the value and the
                                        // characteristic's limits, all in the target unit. Tinted
                                        // cells use black text.
                                        Color color = BrushFactory.GetChangeColor(referenceValue, roundedValue, minimum, maximum);
                                        this.cells[i, 1].ApplyStyle((Brush)BrushFactory.CreateBrush(color), (Brush)Brushes.Black, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                    }
                                }
                                else
                                {
                                    this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                }
                            }
                            this.cells[i, 1].ApplyValueWithTooltip((object)value, (string)null);
                        }
                        else
                        {
                            // A row with no parameter is shown empty.
                            this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                        }
                        // Runs once for each row that reaches this point, and each run
                        // re-evaluates every conditional row.
                        this.UpdateDependencyStates();
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // The live-source grid converts each value directly, with no mode checks and no
                // dependency update. Its limits come from this.tune.
                for (int i = 0; i < values.Length; i = checked(i + 1))
                {
                    try
                    {
                        if (values[i] != null)
                        {
                            double value = UnitConverter.ConvertValue((double)values[i]!.Value!, this.sourceUnits[i]!, this.targetUnits[i]!);
                            if (this.referenceValues != null)
                            {
                                double referenceValue = 0.0;
                                if (this.referenceValues[i].HasValue)
                                {
                                    referenceValue = Convert.ToDouble(this.referenceValues[i]!.Value.ToString(this.formats[i]));
                                }
                                double roundedValue = Convert.ToDouble(value.ToString(this.formats[i]));
                                if (roundedValue != referenceValue)
                                {
                                    // If the characteristic is missing, the null dereference
                                    // throws, and the catch skips only this row.
                                    Characteristic2 characteristic = this.tune.GetCharacteristic(this.gridItems[i].characteristicName);
                                    double minimum = UnitConverter.ConvertValue(characteristic!.Minimum, this.sourceUnits[i]!, this.targetUnits[i]!);
                                    double maximum = UnitConverter.ConvertValue(characteristic!.Maximum, this.sourceUnits[i]!, this.targetUnits[i]!);
                                    Color color = BrushFactory.GetChangeColor(referenceValue, roundedValue, minimum, maximum);
                                    this.cells[i, 1].ApplyStyle((Brush)BrushFactory.CreateBrush(color), (Brush)Brushes.Black, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                }
                                else
                                {
                                    this.cells[i, 1].ApplyStyle((Brush)this.backgroundBrush, (Brush)Brushes.White, (FontFamily)null, 0.0, default(HorizontalAlignment?), false);
                                }
                            }
                            this.cells[i, 1].ApplyValueWithTooltip((object)value, (string)null);
                        }
                        else
                        {
                            this.cells[i, 1].ApplyValueWithTooltip((object)null, (string)null);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the value and unit cells of conditional rows, based on their
        /// condition evaluated against this.tune. Label cells are never changed.
        /// </summary>
        private void UpdateDependencyStates()
        {
            for (int i = 0; i < this.gridItems.Count; i++)
            {
                // Rows whose names are not in the conditional set are left untouched.
                if (AppStartup.ConditionalCharacteristics.Contains(this.gridItems[i].characteristicName))
                {
                    CharacteristicCondition? condition = AppStartup.GetCondition(this.gridItems[i].characteristicName, this.tune);
                    // A missing condition counts as satisfied. A failed condition disables the
                    // cells and shows its description as the reason.
                    if (condition == null || condition!.IsSatisfied())
                    {
                        this.cells[i, 1].Enable(string.Empty);
                        if (showUnitColumn)
                            this.cells[i, 2].Enable(string.Empty);
                    }
                    else
                    {
                        this.cells[i, 1].Disable(condition!.Description);
                        if (showUnitColumn)
                            this.cells[i, 2].Disable(condition!.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts new values only as an array whose type is exactly CharacteristicBase[], with one
        /// entry per row. Anything else is ignored, so later per-row indexing cannot go out of
        /// range.
        /// </summary>
        public void OnValuesUpdated(object values)
        {
            // The exact type comparison also rejects arrays typed as a derived element type.
            if (values.GetType() != typeof(CharacteristicBase[]))
            {
                return;
            }
            CharacteristicBase[] parameters = (CharacteristicBase[])values;
            if (parameters.Length != this.gridItems.Count)
            {
                return;
            }
            // Stored so that paste can check the row's current value and table kind.
            this.currentValues = parameters;
            this.DisplayValues(parameters);
        }

        /// <summary>
        /// Refreshes labels and units first, because DisplayValues reads formats and units. Then it
        /// reads each row's parameter from this grid's tune and displays them.
        /// </summary>
        public void ReloadGrid()
        {
            this.UpdateCellLabels();
            CharacteristicBase[] parameters = new CharacteristicBase[this.gridItems.Count];
            for (int i = 0; i < this.gridItems.Count; i = checked(i + 1))
            {
                // A missing parameter leaves a null entry, which DisplayValues shows as an empty
                // cell.
                parameters[i] = this.tune.GetParameter(this.gridItems[i].characteristicName);
            }
            this.OnValuesUpdated((object)parameters);
        }

        /// <summary>
        /// Writes the title, the row items and the column ratios, which are the three fields the
        /// JSON constructor reads back. Labels filled in by BuildCells and changes to unit and
        /// decimals are included, because they live in the items.
        /// </summary>
        public string SerializeState()
        {
            LayoutState state = new LayoutState()
            {
                groupSelectorItems = gridItems,
                subwindowName = subwindowTitle,
                columnWidths = columnWidthRatios
            };
            return System.Text.Json.JsonSerializer.Serialize<LayoutState>(state, JsonOptions.Options);
        }

        public string[]? GetAdditionalNames()
        {
            return null;
        }

        public string[] GetCharacteristicNames()
        {
            string[] names = new string[this.gridItems.Count];
            for (int i = 0; i < names.Length; i = checked(i + 1))
            {
                names[i] = this.gridItems[i].characteristicName;
            }
            return names;
        }

        /// <summary>
        /// Moves keyboard focus to this control's focus target, then calls the closeRequested
        /// handler with this control if one is attached.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FontHelper.FocusControl(FontHelper.FindFocusTarget((Control)this));
            CloseRequestedHandler? handler = this.closeRequested;
            if (handler == null)
            {
                return;
            }
            handler(this);
        }

        #region IChartHost
        /// <summary>
        /// Each interface member forwards to the matching method of this control.
        /// </summary>
        public string GetTitle() => GetSubwindowTitle();
        public void SetTitle(string title) => SetSubwindowTitle(title);
        public void SetBounds(double left, double top, double width, double height) => ResizeGrid(left, top, width, height);
        public void SetChildValue(object value) => OnValuesUpdated(value);
        public string Serialize() => SerializeState();
        public string[] GetChildUnitNames() => GetCharacteristicNames();
        /// <summary>
        /// Always null, because GetAdditionalNames returns null.
        /// </summary>
        public string[] GetLabelKeys() => GetAdditionalNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnValueAdjusted(args, value);
        public void Detach() => DetachFromGrid();
        /// <summary>
        /// OnIndexChanged has an empty body, so this has no effect.
        /// </summary>
        public void SetSelectedIndex(int index) => OnIndexChanged(index);
        /// <summary>
        /// Only selecting clears the grid selection; deselecting does nothing.
        /// </summary>
        public void SetSelected(bool selected) => OnEnabledChanged(selected);
        /// <summary>
        /// The two strings are passed on as the group type and the tab name for saving the unit
        /// defaults.
        /// </summary>
        public void Reload(string first, string second) => ApplyUnitDefaults(first, second);
        #endregion

        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.ParameterGrid;
        }

        /// <summary>
        /// Handles edits reported by value cells. The cell's RangeStart holds its row and RangeEnd
        /// its column. Only column 1 writes, and only boxed float, double or int values are
        /// written; other types are ignored. Exceptions are caught and dropped.
        /// </summary>
        public void OnCellValueChanged(string name, object value, ValueCell cell)
        {
            try
            {
                if (cell.RangeEnd == null || cell.RangeStart == null)
                {
                    return;
                }
                // Missing coordinates return before this point, so the casts below cannot see
                // null.
                int row = (int)cell.RangeStart!;
                if (cell.RangeEnd!.Value == 1)
                {
                    if (value.GetType() == typeof(float))
                    {
                        this.WriteValue(row, (double)((float)value));
                    }
                    else if (value.GetType() == typeof(double))
                    {
                        this.WriteValue(row, (double)value);
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        this.WriteValue(row, (double)((int)value));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void WriteValue(int row, double value)
        {
            // Chart-tuning grids and read-only grids never write.
            if (isReadOnly || isChartTuning)
                return;
            // Cells show values in the target unit, but the tune stores them in the source unit,
            // so the value is converted back before writing. In verbal tuning the cell holds the
            // offset from the comparison value, which is added in the target unit first.
            if (this.isVerbalTuning)
                value = UnitConverter.ConvertValue((double)MainWindow2.GetComparisonTune().GetParameter(this.gridItems[row].characteristicName)!.Value!, this.sourceUnits[row]!, this.targetUnits[row]!) + value;
            // In verbal tuning, an offset of 2.5 on a comparison value of 10 gives 12.5 in the
            // target unit, and that sum is then converted into the source unit.
            value = UnitConverter.ConvertValue(value, this.targetUnits[row]!, this.sourceUnits[row]!);

            EcuErrors.EcuError result;
            // The single-characteristic grid with writeToSource writes to its own tune. Every
            // other grid writes to the main window's tune, even if it displays another tune.
            if (this.writeToOwnTune)
                result = tune.SetCharacteristicValue(this.gridItems[row].characteristicName, (object)value, (double[][])null, true, true, false);
            else
                result = MainWindow2.GetTune().SetCharacteristicValue(this.gridItems[row].characteristicName, (object)value, (double[][])null, true, true, false);

            // Follow-up happens only on success: the characteristic is marked changed in the
            // active tab, listeners are notified, and any linked characteristics are marked too. A
            // failed write shows no message here.
            if (result == EcuErrors.EcuError.None)
            {
                MainWindow2.GetLayout().GetActiveTab()!.MarkChanged(this.gridItems[row].characteristicName, false);
                this.characteristicChanged?.Invoke(this.gridItems[row].characteristicName);
                if (AppStartup.LinkedCharacteristics.ContainsKey(this.gridItems[row].characteristicName))
                {
                    List<string> linkedNames = AppStartup.LinkedCharacteristics[this.gridItems[row].characteristicName];
                    MainWindow2.GetLayout().GetActiveTab()!.MarkChanged(linkedNames);
                }
            }
        }

        /// <summary>
        /// True only when an active cell with a row and column exists and is in numeric mode, so
        /// option cells of verbal tables cannot be pasted into.
        /// </summary>
        public bool HasSelectedCell()
        {
            if (this.grid.GetActiveCell() != null && this.grid.GetActiveCell()!.RangeStart.HasValue && this.grid.GetActiveCell()!.RangeEnd.HasValue)
            {
                if (this.grid.GetActiveCell()!.GetMode() != ValueCell.DisplayMode.Numeric)
                    return false;
                return true;
            }
            return false;
        }

        public void CopySelection()
        {
            // Copies the grid selection as tab-separated text.
            ClipboardHelper.SetText(grid.ExportSelectionText(false, true, '\t'));
        }

        /// <summary>
        /// Pastes the clipboard into the active cell. The checks here run before the same checks in
        /// PasteFromClipboard.
        /// </summary>
        public void ApplySelectedCell()
        {
            if (isReadOnly || isChartTuning)
                return;
            if (!HasSelectedCell())
                return;
            this.PasteFromClipboard(this.grid.GetActiveCell()!.RangeStart!.Value, this.grid.GetActiveCell()!.RangeEnd!.Value);
        }

        private void PasteFromClipboard(int row, int column)
        {
            if (isReadOnly || isChartTuning) return;
            // Paste applies only to the value column. Verbal tables are skipped because a number
            // cannot be pasted into them, and so are rows whose characteristic the tune lacks.
            if (row < 0 || column != 1)
                return;
            if (this.currentValues[row] == null || this.currentValues[row]!.GetDefinition().TableInfo.Kind == InterpolationMode.TAB_VERB)
                return;
            // Text that does not parse as a double in the current culture is ignored. A parsed
            // number is treated as a target-unit value, the same as a typed one.
            string text = Clipboard.GetText();
            double value;
            if (double.TryParse(text, out value))
            {
                this.WriteValue(row, value);
            }
        }

        private void OnCopyClick(object sender, RoutedEventArgs e)
        {
            this.CopySelection();
        }

        private void OnPasteClick(object sender, RoutedEventArgs e)
        {
            this.ApplySelectedCell();
        }

        /// <summary>
        /// Handles Ctrl+V before the grid sees the key, and marks the event handled so the grid
        /// does not process it too.
        /// </summary>
        private void OnGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The bit test also accepts Ctrl combined with other modifiers, unlike OnKeyDown,
            // which requires Ctrl alone.
            if (e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                this.ApplySelectedCell();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns the grid's new pixel widths into shares of the grid width. For example, 150 of a
        /// 300-pixel grid stores 0.5.
        /// </summary>
        private void OnColumnLayoutChanged(double[] newWidths, double[] oldWidths)
        {
            // Only a three-width array is accepted. Without a unit column, its third width is
            // ignored.
            if (newWidths == null || newWidths.Length != 3)
            {
                return;
            }
            for (int i = 0; i < (showUnitColumn ? 3 : 2); i = checked(i + 1))
            {
                columnWidthRatios[i] = newWidths[i] / this.grid.Width;
            }
        }

        /// <summary>
        /// Handles keys forwarded from the host window: Ctrl+C copies, Ctrl+V pastes, and arrow
        /// keys move within the grid.
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ClipboardHelper.SetText(this.grid.ExportSelectionText(false, true, '\t'));
            }
            // Unlike the paste menu, this path does not require a numeric cell. PasteFromClipboard
            // still rejects other columns, verbal tables, and the read-only and chart modes.
            if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control && this.grid.GetActiveCell() != null && this.grid.GetActiveCell()!.RangeStart.HasValue && this.grid.GetActiveCell()!.RangeEnd.HasValue)
            {
                this.PasteFromClipboard(this.grid.GetActiveCell()!.RangeStart!.Value, this.grid.GetActiveCell()!.RangeEnd!.Value);
            }

            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right)
            {
                this.grid.HandleKeyNavigation(e.Key);
            }
        }

        /// <summary>
        /// Typing starts editing the active cell with the typed text, except in read-only or
        /// chart-tuning grids.
        /// </summary>
        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.isReadOnly)
            {
                return;
            }
            if (this.isChartTuning)
            {
                return;
            }
            if (this.grid.GetActiveCell() != null)
            {
                // In selection mode, a percent sign activates the cell instead of opening the
                // editor.
                if (this.grid.GetActiveCell()!.GetMode() == ValueCell.DisplayMode.Selection && e.Text == "%")
                {
                    this.grid.GetActiveCell()!.Activate();
                }
                else
                {
                    this.grid.GetActiveCell()!.OpenEditor(e.Text);
                }
            }
        }

        /// <summary>
        /// Applies a gesture from the chart host to the active row: add, set or multiply the value,
        /// or change its decimals. The write itself goes through WriteValue, which still refuses in
        /// chart tuning.
        /// </summary>
        public void OnValueAdjusted(GraphLayoutHelper.PointerArgs action, double amount)
        {
            if (isReadOnly)
            {
                return;
            }
            if (this.grid.GetActiveCell() != null && this.grid.GetActiveCell()!.RangeStart.HasValue && this.grid.GetActiveCell()!.RangeEnd.HasValue)
            {
                int row = this.grid.GetActiveCell()!.RangeStart!.Value;
                int column = this.grid.GetActiveCell()!.RangeEnd!.Value;

                var mode = this.grid.GetActiveCell()!.GetMode();
                ValueCell targetCell = this.grid.GetActiveCell()!;
                // When the active cell is not numeric, such as a label, the row's value cell is
                // used instead.
                if (mode != ValueCell.DisplayMode.Numeric)
                    targetCell = this.grid.Cells[row, 1]!;
                mode = targetCell.GetMode();
                // A non-numeric value cell stops here unless the grid is in chart tuning.
                if (mode != ValueCell.DisplayMode.Numeric && !this.isChartTuning)
                {
                    return;
                }
                double currentValue = (double)targetCell.GetRawValue();
                LayoutItem2 item = gridItems[row];
                // With a current value of 4 and an amount of 0.5, Add writes 4.5, Set writes 0.5
                // and Multiply writes 2.
                switch (action)
                {
                    case GraphLayoutHelper.PointerArgs.Add:
                        this.WriteValue(row, currentValue + amount);
                        break;
                    case GraphLayoutHelper.PointerArgs.Set:
                        {
                            this.WriteValue(row, amount);
                            break;
                        }
                    case GraphLayoutHelper.PointerArgs.Multiply:
                        this.WriteValue(row, currentValue * amount);
                        break;
                    // Only the row's format string changes here and the grid is not reloaded, so
                    // the new decimals show the next time values are displayed. The change is also
                    // saved as a predefined setting.
                    case GraphLayoutHelper.PointerArgs.IncreaseDecimals:
                        if (item != null)
                        {
                            item.decimals += 1;
                            this.formats[row] = DecimalFormatter.GetFormatString(item.decimals);
                            this.SavePredefinedLayout(new List<LayoutItem2>()
                            {
                                item
                            }, false, null, null);
                        }
                        break;
                    case GraphLayoutHelper.PointerArgs.DecreaseDecimals:
                        // Decimals never go below zero.
                        if (item != null && item.decimals > 0)
                        {
                            item.decimals -= 1;
                            this.formats[row] = DecimalFormatter.GetFormatString(item.decimals);
                            this.SavePredefinedLayout(new List<LayoutItem2>()
                            {
                                item
                            }, false, null, null);
                        }
                        break;
                    default:
                        break;
                }
                // Runs for every action, including decimal changes and writes that WriteValue
                // refused.
                MainWindow2.GetLayout().GetActiveTab()!.MarkChanged(this.gridItems[row].characteristicName, false);
                this.characteristicChanged?.Invoke(this.gridItems[row].characteristicName);
            }
        }

        /// <summary>
        /// Unhooks the grid events and mouse handlers, and clears the data context so bindings to
        /// this control are released.
        /// </summary>
        public void DetachFromGrid()
        {
            this.grid.SelectionChanged -= new HeatmapGrid.SelectionChangedHandler(this.OnSelectionChanged);
            this.grid.LayoutChanged -= new HeatmapGrid.LayoutChangedHandler(this.OnColumnLayoutChanged);
            this.grid.DetachMouseHandlers();
            DataContext = null;
        }

        public void OnIndexChanged(int index)
        {
        }

        /// <summary>
        /// Only a true value has an effect: the grid selection is cleared.
        /// </summary>
        public void OnEnabledChanged(bool enabled)
        {
            bool flag = enabled;
            if (flag)
            {
                this.grid.ClearSelection(true);
            }
        }

        public HitTester.LayoutMode GetViewMode()
        {
            return this.grid.GetHitTarget();
        }

        /// <summary>
        /// Context-menu handler. The active cell must exist, because its row is read without a
        /// check. ReloadGrid rebuilds the formats from the new decimals, and the item is then saved
        /// as a predefined setting.
        /// </summary>
        private void OnIncreaseDecimalsClick(object sender, RoutedEventArgs e)
        {
            int row = this.grid.GetActiveCell()!.RangeStart!.Value;
            LayoutItem2 item = gridItems[row];
            if (item != null)
            {
                LayoutItem2 target = item;
                int decimals = item.decimals;
                checked
                {
                    target.decimals = decimals + 1;
                }
                ReloadGrid();

                SavePredefinedLayout(new List<LayoutItem2>
                {
                    item
                }, false, null, null);
            }
        }

        /// <summary>
        /// Same as the increase handler, but it stops at zero decimals and does nothing there.
        /// </summary>
        private void OnDecreaseDecimalsClick(object sender, RoutedEventArgs e)
        {
            int row = this.grid.GetActiveCell()!.RangeStart!.Value;
            LayoutItem2 item = gridItems[row];
            if (item != null)
            {
                if (item.decimals > 0)
                {
                    LayoutItem2 target = item;
                    int decimals = item.decimals;
                    checked
                    {
                        target.decimals = decimals - 1;
                    }
                    ReloadGrid();

                    SavePredefinedLayout(new List<LayoutItem2>
                    {
                        item
                    }, false, null, null);
                }
            }
        }

        /// <summary>
        /// Switches the active row to the unit named by the clicked menu header, recomputes that
        /// row's reference in the new unit, reloads, and saves the choice. Clicks are ignored in
        /// read-only grids, for items with no header, and for the literal header compared below.
        /// </summary>
        private void OnUnitClick(object sender, RoutedEventArgs e)
        {
            if (isReadOnly)
                return;
            MenuItem? menuItem = (e.OriginalSource as MenuItem);
            if (menuItem == null || menuItem!.Header == null || (menuItem!.Header!.ToString() == "foo!"))
            {
                return;
            }

            int row = this.grid.GetActiveCell()!.RangeStart!.Value;
            LayoutItem2? item = gridItems[row];
            if (item == null)
            {
                return;
            }

            item.targetUnitStr = menuItem!.Header!.ToString()!;
            // Set before UpdateReferenceValues so the reference is converted into the new unit.
            targetUnits[row] = UnitConverter.ParseUnit(item.targetUnitStr, true);
            // This call already reloads the grid, so the ReloadGrid below makes a second pass.
            UpdateReferenceValues(row);
            ReloadGrid();
            SavePredefinedLayout(new List<LayoutItem2>
                {
                    item
                }, false, null, null);
        }

        /// <summary>
        /// Stores label, unit symbol and decimals of each given item as a predefined setting for a
        /// group type and tab, then saves the settings file once. Nothing is stored in Dynamic
        /// layout groups or for a null or empty list. Blank group type and tab name fall back to
        /// the active layout.
        /// </summary>
        private void SavePredefinedLayout(List<LayoutItem2>? items, bool useDefaultUnits, string? groupType, string? tabName)
        {
            LayoutItem2 item;
            string unitSymbol;

            if (MainWindow2.GetLayout().GetGroupType() == LayoutGroupKind.Dynamic || items == null || !items.Any())
            {
                return;
            }

            foreach (LayoutItem2 current in items)
            {
                item = current;
                if (useDefaultUnits)
                {
                    // With default units, the stored symbol is the equivalent of the item's unit
                    // in the user's preferred unit type, not the item's own symbol.
                    unitSymbol = UnitConverter.ParseUnit(item!.targetUnitStr!, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
                }
                else
                {
                    unitSymbol = current.targetUnitStr;
                }
                // A non-blank group type must name a LayoutGroupKind value, because Enum.Parse
                // throws otherwise.
                PredefinedLayoutParameter parameter = new PredefinedLayoutParameter
                {
                    LayoutGroupType = string.IsNullOrWhiteSpace(groupType) ? MainWindow2.GetLayout().GetGroupType() : Enum.Parse<LayoutGroupKind>(groupType),
                    TabName = ((string.IsNullOrWhiteSpace(tabName) ? MainWindow2.GetLayout().GetActiveTab()!.Name : tabName)),
                    ParameterName = item.characteristicName,
                    UnitSymbol = unitSymbol,
                    Decimals = item.decimals,
                    Label = item.itemName
                };
                MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(parameter, false);
            }
            // Saved once after all items, not once per item.
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        /// <summary>
        /// Moves every row to its equivalent unit in the user's preferred unit type, saves those
        /// settings, then recomputes references and reloads. Target units must be updated before
        /// UpdateReferenceValues converts the originals into them.
        /// </summary>
        public void ApplyUnitDefaults(string? groupType = null, string? tabName = null)
        {
            for (int i = 0; i < this.gridItems.Count; i = checked(i + 1))
            {
                LayoutItem2 item = this.gridItems[i];
                // The item's unit string is replaced by the symbol in the preferred unit type, so
                // the change is also serialized.
                UnitDefinition unit = UnitConverter.ParseUnit(item.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
                item.targetUnitStr = unit.GetSymbol();
                this.targetUnits[i] = UnitConverter.ParseUnit(unit.GetSymbol(), true);
            }
            this.SavePredefinedLayout(this.gridItems, true, groupType, tabName);
            this.UpdateReferenceValues(-1);
        }

        /// <summary>
        /// UpdateReferenceValues already reloads, so the grid is reloaded twice.
        /// </summary>
        public void ResetGrid()
        {
            this.UpdateReferenceValues(-1);
            this.ReloadGrid();
        }

        /// <summary>
        /// Refreshes the context menu just before it opens: decimals visibility, whether paste is
        /// enabled, and the unit list for the active row.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.RaisePropertyChanged("IsDecimalsContextMenuVisible");

            // When the paste item is found, the mode checks below set its final enabled state,
            // whatever the clipboard check gave.
            MenuItem? menuItem = FontHelper.FindMenuItem(((ItemsControl)this.grid.ContextMenu).Items, "Paste Cell");
            if (menuItem != null && menuItem.Visibility == Visibility.Visible)
            {
                menuItem.IsEnabled = Clipboard.ContainsText();
            }

            if (this.isReadOnly || (this.isChartTuning) && menuItem != null)
            {
                menuItem.IsEnabled = false;
            }

            if (!this.isReadOnly && !this.isChartTuning && menuItem != null)
            {
                menuItem.IsEnabled = true;
            }

            // Without an active cell this returns before Units is set, so the unit list from the
            // previous opening stays.
            if (this.grid.GetActiveCell() == null)
            {
                return;
            }

            int row = this.grid.GetActiveCell()!.RangeStart!.Value;
            LayoutItem2 item = gridItems[row];
            if (item != null)
            {
                if (item.possibleUnits != null && item.possibleUnits.Any())
                {
                    // A list holding only one empty string counts as no units, which collapses the
                    // unit submenu.
                    if (item.possibleUnits.Count == 1 && item.possibleUnits.FirstOrDefault() == string.Empty)
                    {
                        this.Units = new List<string>();
                        return;
                    }
                    else
                    {
                        this.Units = item.possibleUnits;
                        return;
                    }
                }
            }
            // Rows without possible units also get an empty list, which hides the unit submenu.
            this.Units = new List<string>();
        }

        /// <summary>
        /// Decimals can be changed only for an active cell with a row and column, whose
        /// characteristic exists in the main tune and is not a verbal table. A verbal table shows
        /// names, so decimals do not apply.
        /// </summary>
        public bool CanChangeDecimals()
        {
            if (this.grid.GetActiveCell() == null || !this.grid.GetActiveCell()!.RangeStart.HasValue || !this.grid.GetActiveCell()!.RangeEnd.HasValue)
                return false;
            int row = this.grid.GetActiveCell()!.RangeStart!.Value;
            LayoutItem2 item = gridItems[row];
            if (item != null)
            {
                Characteristic2 characteristic = MainWindow2.GetTune().GetCharacteristic(item.characteristicName);
                if (characteristic != null)
                    return characteristic!.TableInfo.Kind != InterpolationMode.TAB_VERB;
            }
            return false;
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Serialized form of a grid: its title, the row items with their names, units and
        /// decimals, and the column width shares. SerializeState writes it and the JSON constructor
        /// reads it back.
        /// </summary>
        public sealed class LayoutState
        {
            public string subwindowName
            {
                get
                {
                    return this.subwindowNameValue;
                }
                set
                {
                    this.subwindowNameValue = value;
                }
            }
            public List<LayoutItem2> groupSelectorItems
            {
                get
                {
                    return this.groupSelectorItemsValue;
                }
                set
                {
                    this.groupSelectorItemsValue = value;
                }
            }
            public double[] columnWidths
            {
                get
                {
                    return this.columnWidthsValue;
                }
                set
                {
                    this.columnWidthsValue = value;
                }
            }
            private string subwindowNameValue;
            private List<LayoutItem2> groupSelectorItemsValue;
            private double[] columnWidthsValue;
        }

        /// <summary>
        /// Represents the method that is called when the control is clicked.
        /// </summary>
        /// <param name="oSelf">The control that was clicked.</param>
        public delegate void CloseRequestedHandler(ParameterGridControl oSelf);

        private sealed partial class DispatchContext
        {
            /// <summary>
            /// Captured by RefreshLater so Run can switch this grid to the given tune on the
            /// dispatcher thread.
            /// </summary>
            public ParameterGridControl owner;
            public Tune source;

            /// <summary>
            /// Shows the values of the given tune in the owner's grid.
            /// </summary>
            public void Run()
            {
                owner.SetTune(source);
                owner.ReloadGrid();
            }
        }

        /// <summary>
        /// Represents a method that handles a change of a characteristic shown in the grid.
        /// </summary>
        /// <param name="oSelectedCell">The name of the changed characteristic.</param>
        public delegate void CharacteristicChangedHandler(string oSelectedCell);
        #endregion
    }
}
