/*
 * Shows a two-column table with one row per measurement: a label on the left and, on the right,
 * the latest value converted to a chosen unit with a chosen number of decimals. Both constructors
 * fill measurementListItems and the cell matrix in BuildCells before InitializeGrid hands the
 * cells to GraphView. New SignalData arrives through SetChildValue/OnDataUpdated, is kept in
 * lastData, and is formatted with per-row unit caches that RebuildUnitCache keeps index-aligned
 * with measurementListItems. Context-menu and gesture handlers act on the active cell's row: they
 * change its unit, decimals or logging interval, rebuild the caches and store unit and decimals as
 * a LayoutParameterConfig, except in Dynamic layout groups. SerializedString writes the item list,
 * column fractions and name into a PanelState, and the string constructor reads that JSON back.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
#endregion

namespace App.Charting
{

    public sealed partial class MeasurementPanel : UserControl, IChartHost, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Maps a polling interval in milliseconds to the text appended to the polling menu header,
        /// e.g. 50 gives "Polling _Speed: _50ms"; in WPF menu headers the underscore marks the
        /// access key.
        /// </summary>
        private Dictionary<int, string> pollingIntervalMenuitemName = new Dictionary<int, string>() {
            { 10, "_10ms" },
            { 20, "_20ms" },
            { 50, "_50ms" },
            { 100, "_100ms" },
            { 200, "_200ms" },
            { 500, "_500ms" },
            { 1000, "_1000ms" }

        };
        /// <summary>
        /// The position of an interval in this list is the index set in PollingIntervalBools, so 10
        /// ms is index 0 and 1000 ms is index 6; its seven entries match the seven-element array
        /// built in DoInitPollingIntervalSettings.
        /// </summary>
        private List<int> pollingIntervalMenuitemOrder = new List<int>() { 10, 20, 50, 100, 200, 500, 1000 };


        private List<string> units;
        public List<string> Units
        {
            get { return units; }
            set
            {
                units = value;
                // IsUnitsContextMenuVisible is computed from this list, so it must be notified
                // too, or the bound menu visibility would keep the previous row's state.
                RaisePropertyChanged(nameof(Units));

                RaisePropertyChanged(nameof(IsUnitsContextMenuVisible)); // Update Visibility
            }
        }

        public Visibility IsUnitsContextMenuVisible
        {
            // An empty list hides the units submenu; DoContextMenuOpening assigns one for rows
            // that have no alternative units.
            get { return Units != null && Units.Any() ? Visibility.Visible : Visibility.Collapsed; }
        }
        public Visibility IsDecimalsContextMenuVisible
        {
            // Recomputed on every read from the active cell, which is why DoContextMenuOpening
            // raises a change for it each time the menu opens.
            get { return CanEditUnit() ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// One flag per entry of pollingIntervalMenuitemOrder; DoInitPollingIntervalSettings
        /// rebuilds it each time and sets at most one flag, the one for the channel's current
        /// interval.
        /// </summary>
        private bool[]? pollingIntervalBools;

        public bool[]? PollingIntervalBools
        {
            get { return pollingIntervalBools; }
            set
            {

                pollingIntervalBools = value;
                RaisePropertyChanged(nameof(PollingIntervalBools));
            }
        }

        /// <summary>
        /// Row i of cells and index i of currentUnitInfo, targetUnitInfo and targetUnitDecimalsStr
        /// all describe measurementListItems[i], so the list must not change without BuildCells or
        /// RebuildUnitCache running afterwards.
        /// </summary>
        public List<MeasurementItem> measurementListItems;

        /// <summary>
        /// Column widths as fractions of the panel width, not pixels; ApplySize turns them into
        /// pixels and OnGridLayoutChanged turns user-dragged pixel widths back into fractions.
        /// </summary>
        public double[] ColumnWidths;

        string? subwindowName;

        string[] targetUnitDecimalsStr;
        UnitDefinition[] currentUnitInfo;
        UnitDefinition[] targetUnitInfo;

        double[] columnPixelWidths;

        /// <summary>
        /// Holds the most recent non-null sample, so RefreshValues can redraw after a unit or
        /// decimals change without waiting for new data.
        /// </summary>
        SignalData? lastData;

        /// <summary>
        /// Sized [item count, 2]: column 0 holds the label, column 1 the formatted value.
        /// </summary>
        ValueCell[,] cells;

        System.Windows.Media.FontFamily itemFontFamily = FontHelper.GetFontFamily("Calibri");
        int itemFontSize = 12;
        System.Windows.Media.FontFamily itemValueFontFamily = FontHelper.GetFontFamily("Consolas");
        int itemValueFontSize = 12;

        /// <summary>
        /// Builds the panel from a layout window's items; the items are copied into a new list by
        /// ToList, and logging channels are refreshed once the grid exists.
        /// </summary>
        public MeasurementPanel(ParameterLayoutWindow measurementsList)
        { 
            DataContext = this;
            subwindowName = Localizer.GetString(2071444096); 

            BuildCells(measurementsList.Items.ToList());
             
            InitializeGrid(); // this must be done after BuildCells because it uses the cells
            MainWindow2.GetInstance().RefreshLoggingChannels();
            // GraphView comes from InitializeComponent, which runs inside InitializeGrid, so this
            // subscription cannot move above it.
            GraphView.SelectionChanged += OnGridSelectionChanged;
        }

        /// <summary>
        /// Restores a panel from JSON written by SerializedString. The order matters: possible
        /// units are filled from the current tune, stored predefined layout settings then override
        /// label, unit and decimals, and only after that does BuildCells build the unit caches from
        /// targetUnitStr and decimals.
        /// </summary>
        public MeasurementPanel(String savedSettings)
        {
            DataContext = this;
            MeasurementPanel.PanelState inputDialogJson = JsonSerializer.Deserialize<MeasurementPanel.PanelState>(savedSettings, JsonOptions.SerializerOptions);


            UpdatePossibleUnits(inputDialogJson);
            subwindowName = inputDialogJson.subwindowName;
            LoadUnitsDecimals(inputDialogJson.measurementListItems);

            BuildCells(inputDialogJson.measurementListItems);


            InitializeGrid(); // this must be done after BuildCells because it uses the cells
            GraphView.SelectionChanged += OnGridSelectionChanged;

        }

        /// <summary>
        /// Matches the height that ApplySize enforces as a minimum.
        /// </summary>
        public double GetMinimumHeight()
        {
            return 50.0; 
        }

        /// <summary>
        /// Matches the width that ApplySize enforces as a minimum.
        /// </summary>
        public double GetMinimumWidth()
        {
            return 100.0; 
        }

        public string? GetSubwindowName()
        {
            return subwindowName;
        }

        public void SetSubwindowName(string name)
        {
            subwindowName = name;
        }


        protected void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
         

        private void OnGridSelectionChanged(List<ValueCell> selectedCells)
        { 
            // An empty selection does not update the selection info.
            if (selectedCells.Count > 0)
                MainWindow2.GetContentView().UpdateSelectionInfo(); 
        }


        /// <summary>
        /// Returns true only when the active cell has both a range start and end, its row's
        /// parameter is found in the tune, and that measurement's TabKind is not TAB_VERB; the row
        /// index comes from RangeStart.
        /// </summary>
        public bool CanEditUnit()
        {
            if (GraphView.GetActiveCell() == null ||
                !GraphView.GetActiveCell().RangeStart.HasValue ||
                !GraphView.GetActiveCell().RangeEnd.HasValue) 
                return false;

            int idx = GraphView.GetActiveCell().RangeStart.Value;
           
            MeasurementItem item = measurementListItems[idx];
            if (item != null)
            {
                MeasurementInfo sensor = MainWindow2.GetTune().FindMeasurement(item.parameterName);
                if (sensor != null)
                    return sensor.Definition.TabKind != InterpolationMode.TAB_VERB;
            }
            return false;
        }

        private void LoadUnitsDecimals(IEnumerable<MeasurementItem>? controlItemList)
        { 
            
            // Stored per-parameter settings are keyed by group type and tab, so there is nothing
            // to load without an active tab, and Dynamic groups are skipped just as
            // DoUpdateUnitsDecimals refuses to save them; those rows keep the values from the
            // JSON.
            if (MainWindow2.GetLayout() == null ||
                MainWindow2.GetLayout().GetActiveTab() == null ||
                MainWindow2.GetLayout().GetLayoutGroupType() == LayoutGroupKind.Dynamic) return;


            if (controlItemList == null || !controlItemList.Any()) return;
            foreach (MeasurementItem channel in controlItemList)
            {
                // Setting the data, now find it
                LayoutParameterConfig? parameterConfig =
                        MainWindow2.GetPredefinedLayouts().
                        GetPredefinedLayoutParameterConfig<LayoutParameterConfig>(MainWindow2.GetLayout().GetLayoutGroupType(),
                        MainWindow2.GetLayout().GetActiveTab().Name,
                        channel.parameterName);
                // Items with no stored config keep their deserialized label, unit and decimals.
                if (parameterConfig == null) continue;

                // Now get relevant fields from that
                channel.itemName = parameterConfig.Label;
                channel.targetUnitStr = parameterConfig.UnitSymbol;
                channel.decimals = parameterConfig.Decimals;
            }

        }


        /// <summary>
        /// Let's create the info we want to do computations with more rapidly. Each array position corresponds to the
        /// index of that item in measurementListItems
        /// This should be called whener measurementListItems are changed
        /// </summary>
        public void RebuildUnitCache()
        {
            // All three arrays are reallocated to the current item count, so they stay
            // index-aligned with measurementListItems.
            currentUnitInfo = new UnitDefinition[measurementListItems.Count];
            targetUnitInfo = new UnitDefinition[measurementListItems.Count];
            targetUnitDecimalsStr = new string[measurementListItems.Count];
            for (int i = 0; i < measurementListItems.Count; i++)
            {
                currentUnitInfo[i] = MainWindow2.GetWorkspace().GetNativeUnit(measurementListItems[i].parameterName);

                targetUnitInfo[i] = UnitConverter.ParseUnit(measurementListItems[i].targetUnitStr!, true);
                // When the stored unit text parses to NoUnit, the target falls back to the native
                // unit, so the value is formatted in the unit it is measured in.
                if (targetUnitInfo[i] == UnitConverter.NoUnit) targetUnitInfo[i] = currentUnitInfo[i];
                // The decimals count is turned into a format string once here, so
                // RefreshMeasurementsTextblocks does not build it per sample.
                targetUnitDecimalsStr[i] = DecimalFormatter.GetFormat(measurementListItems[i].decimals);


            }
        }

        public void RefreshValues()
        {
            RebuildUnitCache();

            // Does nothing visible until the first sample has arrived, because
            // RefreshMeasurementsTextblocks returns on null data.
            RefreshMeasurementsTextblocks(lastData);
        }

        private void InitializeGrid()
        {
            // Default split of 65% label and 35% value; a 200-pixel-wide panel gets columns of 130
            // and 70 pixels in ApplySize.
            ColumnWidths = new double[] { 0.65, 0.35 };
            columnPixelWidths = new double[2];
            // InitializeComponent is called here rather than in the constructors, after
            // BuildCells, so SetCells has the cells ready.
            InitializeComponent();
            GraphView.ShowColumnAxis = false;
            GraphView.SetCells(cells);
            GraphView.SetRowLabels(true,
                new string[] { Localizer.GetString(2071440067), Localizer.GetString(2071442366) },
                BrushFactory.FromColor(Colors.Transparent),
                ThemeBrushes.HighlightBrush,
                itemValueFontFamily,
                itemValueFontSize,
                HorizontalAlignment.Left,
                null);
            GraphView.SetAllRowHeights(22);
            // Lets user-dragged column widths be captured back into ColumnWidths.
            GraphView.LayoutChanged += OnGridLayoutChanged;
        }

        private void BuildCells(List<MeasurementItem> items)
        {
            measurementListItems = items;
            // Replacing the list here means every per-row array must be rebuilt, which the call to
            // RebuildUnitCache at the end does.
            cells = new ValueCell[items.Count, 2];
            SolidColorBrush transparentBrush = BrushFactory.FromColor(Colors.Transparent);
            // All 2n cells are rented in one call; row i takes entries 2i for the label and 2i+1
            // for the value, so row 3 uses entries 6 and 7.
            ValueCell[] rentedCells = ValueCell.RentRange(items.Count * 2);
            for (int i = 0; i < items.Count; i++)
            {
                cells[i, 0] = rentedCells[i * 2];
                cells[i, 0].SetEmpty();
                string label = items[i].itemName;
                string displayName = MainWindow2.GetWorkspace().GetDisplayName(items[i].parameterName);
                string tooltip = MainWindow2.GetWorkspace().GetDescription(items[i].parameterName);
                bool notAvailable = false;
                // A custom label wins; with no label, the workspace display name is used and
                // written back into the item, so it is also serialized. If the workspace has no
                // display name for the parameter, the row is marked unavailable: both cells get
                // the hover brush, and the tooltip becomes the item name plus a localized suffix.
                if (string.IsNullOrWhiteSpace(label))
                {
                    if (string.IsNullOrWhiteSpace(displayName))
                    {
                        tooltip = items[i].itemName + Localizer.GetString(2071442337);
                        notAvailable = true;
                    }
                    else
                    {
                        items[i].itemName = displayName;
                        label = displayName;
                    }
                }
                else if (string.IsNullOrWhiteSpace(displayName))
                {
                    tooltip = items[i].itemName + Localizer.GetString(2071442337);
                    notAvailable = true;
                }
                cells[i, 0].ApplyValueWithTooltip(label, tooltip);
                cells[i, 0].ApplyStyle(transparentBrush, notAvailable ? ThemeBrushes.GetHoverBrush() : ThemeBrushes.ControlBrush, itemFontFamily, itemFontSize, null, false);
                cells[i, 1] = rentedCells[i * 2 + 1];
                cells[i, 1].SetEmpty();
                cells[i, 1].ApplyStyle(transparentBrush, notAvailable ? ThemeBrushes.GetHoverBrush() : ThemeBrushes.ControlBrush, itemFontFamily, itemFontSize, HorizontalAlignment.Right, false);
                // The value cell stays blank until the first sample is formatted.
                cells[i, 1].ApplyValue(string.Empty);
            }
            RebuildUnitCache();
        }

        private void UpdatePossibleUnits(MeasurementPanel.PanelState? state)
        {
            // Only used on the JSON restore path; a null state or item list leaves everything as
            // it is.
            if (state == null || state.measurementListItems == null) return;
            foreach (MeasurementItem item in state.measurementListItems)
            {
                MeasurementInfo sensor = MainWindow2.GetTune().FindMeasurement(item.parameterName);
                // Parameters not found in the tune keep whatever possibleUnits the JSON held.
                if (sensor == null) continue;
                // Alternative units are derived from the sensor's native unit, not from the item's
                // current target unit.
                UnitDefinition unit = UnitConverter.ParseUnit(sensor.Unit, false);
                item.possibleUnits = UnitConverter.GetCompatibleUnitNames(unit);
            }
        }

        /// <summary>
        /// The left and top arguments are not used; only the size matters. A requested width of 80
        /// is raised to 100, giving columns of 65 and 35 pixels.
        /// </summary>
        public void ApplySize(double left, double top, double width, double height)
        {
            try
            {
                if (width < 100.0) width = 100.0;
                if (height < 50.0) height = 50.0;
                Width = width;
                Height = height;
                GraphView.Width = width;
                GraphView.Height = height;
                // The int cast truncates: a width of 333 gives 0.65 * 333 = 216.45, stored as 216.
                columnPixelWidths[0] = (int)(ColumnWidths[0] * width);
                columnPixelWidths[1] = (int)(ColumnWidths[1] * width);
                GraphView.SetColumnWidths(columnPixelWidths);
            }
            catch { }
        }

        /// <summary>
        /// Update the cells that show the measurements
        /// </summary>
        /// <param name="data"></param>
        private void RefreshMeasurementsTextblocks(SignalData? data)
        {
            // Null data leaves the cells and lastData unchanged.
            if (data == null) return;
            lastData = data;

            for (int i = 0; i < measurementListItems.Count; i++)
            {
                try
                {
                    // Engine parameters are read from data.bbeg and all others from data.bbee, and
                    // the same flag is passed on to FormatValue.
                    bool forEngineMeasuring = MainWindow2.GetWorkspace().IsEngineParameter(measurementListItems[i].parameterName);
                    string valueWithUnit = MainWindow2.GetWorkspace().FormatValue(measurementListItems[i].parameterName, forEngineMeasuring ? data.bbeg : data.bbee, forEngineMeasuring, currentUnitInfo[i], targetUnitInfo[i], targetUnitDecimalsStr[i]);
                    if (string.IsNullOrWhiteSpace(valueWithUnit))
                    {
                        // A blank formatted value clears the cell instead of showing a bare unit
                        // symbol.
                        cells[i, 1].ApplyValueWithTooltip(string.Empty, null); 
                    }
                    else
                    {
                        // The displayed text is the value, then a localized separator, then the
                        // symbol of the cached target unit.
                        cells[i, 1].ApplyValueWithTooltip(valueWithUnit + Localizer.GetString(2071181270) + targetUnitInfo[i].GetSymbol(), null);
                    }
                }
                catch { } // never let updating ruin the show
            }
        }

        /// <summary>
        /// The host passes the sample as the sender; a null sample is ignored, and an object that
        /// is not SignalData throws on the cast, which is caught, so that update is dropped.
        /// </summary>
        public void OnDataUpdated(object sender)
        {

            try
            {
                SignalData sampleGroup = (SignalData)sender;
                if (sampleGroup == null) return;

                RefreshMeasurementsTextblocks(sampleGroup);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Writes only the item list, the column fractions and the name; each item's unit, decimals
        /// and label travel inside its MeasurementItem.
        /// </summary>
        public string? SerializedString()
        {

            PanelState panelState = new MeasurementPanel.PanelState();
            
            panelState.measurementListItems = measurementListItems;
            panelState.columnWidths = ColumnWidths;
            
            panelState.subwindowName = subwindowName;

            string serialized = JsonSerializer.Serialize(panelState, JsonOptions.SerializerOptions);

            return serialized;

        }

        public string[] GetParameterNames()
        {
            // Names come back in row order, the same order as the table rows.
            string[] names = new string[measurementListItems.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = measurementListItems[i].parameterName;
            }

            return names;
        }

        public string[]? GetClientParameterNames()
        {
            return null; 
        }

        private void OnPlotCanvasPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click in the table activates the control that contains this panel.
            FontHelper.ActivateControl(FontHelper.GetParentControl(this));
        }

        #region IChartHost
        /// <summary>
        /// Maps the IChartHost interface onto the panel's own methods; SetChildValue is how the
        /// host pushes new samples in, and Reload resets units for a given group and tab.
        /// </summary>
        public string GetTitle() => GetSubwindowName();
        public void SetTitle(string title) => SetSubwindowName(title);
        public void SetBounds(double left, double top, double width, double height) => ApplySize(left, top, width, height);
        public void SetChildValue(object value) => OnDataUpdated(value);
        public string Serialize() => SerializedString();
        public string[] GetChildUnitNames() => GetParameterNames();
        public string[] GetLabelKeys() => GetClientParameterNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => ChangeDecimals(args, value);
        public void SetSelectedIndex(int index) => OnSelectedIndexChanged(index);
        public void SetSelected(bool selected) => SetGridVisible(selected);
        public HitTester.LayoutMode GetViewMode() => GetHitTarget();
        public void Reload(string first, string second) => ResetUnits(first, second);
        #endregion

        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.Table;
        }

        private void OnGridLayoutChanged(double[] columnWidths, double[] rowHeights)
        {
            // Only a two-column layout is accepted; a null array or any other length is ignored.
            if (columnWidths == null || columnWidths.Length != 2) return;
            for (int i = 0; i < 2; i++)
            {
                // Pixel widths become fractions of the grid width, e.g. 130 pixels in a 200-pixel
                // grid is stored as 0.65.
                ColumnWidths[i] = columnWidths[i] / GraphView.Width;
            }
        }

        public void OnCellEvent(string eventName, object value, ValueCell cell)
        {
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+C does not copy; the selection
            // is exported as tab-separated text.
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ClipboardHelper.SetText(GraphView.ExportSelectionText(false, true, '\t'));
            }
        }

        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Gesture path for changing decimals on the active row. Unlike IncDecimals/DecDecimals, it
        /// updates only that row's cached format string instead of rebuilding all caches, then
        /// stores the setting and asks the active tab to refresh the parameter.
        /// </summary>
        public void ChangeDecimals(GraphLayoutHelper.PointerArgs action, double value)
        {
            if (GraphView.GetActiveCell() == null ||
                !GraphView.GetActiveCell().RangeStart.HasValue ||
                !GraphView.GetActiveCell().RangeEnd.HasValue)
                return;

            int idx = GraphView.GetActiveCell().RangeStart.Value;
            if (action == GraphLayoutHelper.PointerArgs.IncreaseDecimals)
            {
                MeasurementItem item = measurementListItems[idx];
                item.decimals = item.decimals + 1;
                targetUnitDecimalsStr[idx] = DecimalFormatter.GetFormat(item.decimals);
                DoUpdateUnitsDecimals(new List<MeasurementItem>() { measurementListItems[idx] }, false);
            }
            else if (action == GraphLayoutHelper.PointerArgs.DecreaseDecimals)
            {
                MeasurementItem item = measurementListItems[idx];
                // The prefix decrement changes the item before the format is built: 2 decimals
                // becomes 1 and a format for 1 is used, while 0 stays 0.
                targetUnitDecimalsStr[idx] = DecimalFormatter.GetFormat(item.decimals > 0 ? --item.decimals : 0);
                DoUpdateUnitsDecimals(new List<MeasurementItem>() { measurementListItems[idx] }, false);
            }
            // This runs for any action, including ones that are neither increase nor decrease.
            MainWindow2.GetLayout().GetActiveTab().RefreshParameter(measurementListItems[idx].parameterName);
        }

        /// <summary>
        /// Undoes the subscriptions made in the constructors and InitializeGrid, and clearing
        /// DataContext drops the XAML bindings to this panel.
        /// </summary>
        public void Detach()
        {
            GraphView.SelectionChanged -= OnGridSelectionChanged;
            GraphView.LayoutChanged -= OnGridLayoutChanged;

            GraphView.DetachMouseHandlers();
            
            DataContext = null;
            
        }

        public void OnSelectedIndexChanged(int newRowIdx)
        {

        }

        public void SetGridVisible(bool visible)
        {
            // Only hiding has an effect: it clears the selection, and showing changes nothing.
            if (!visible)
                GraphView.ClearSelection(true);
        }

        public HitTester.LayoutMode GetHitTarget()
        {
            return GraphView.GetHitTarget();
        }

        private void SubMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Set the item in measurementListItems that is selected to the new unit name

            if (e.OriginalSource is MenuItem clickedMenuItem && clickedMenuItem.Header != null)
                if (clickedMenuItem.Header.ToString() != "Units")
                {
                    int thatIdx = GraphView.GetActiveCell().RangeStart.Value;
                    MeasurementItem item = measurementListItems[thatIdx];
                    if (item == null) return;
                    // The raw header text is stored as the unit; RefreshValues parses it while
                    // rebuilding the caches, and it is persisted without normalization
                    // (storeValues false).
                    item.targetUnitStr = clickedMenuItem.Header.ToString();
                    RefreshValues();
                    DoUpdateUnitsDecimals(new List<MeasurementItem>() { item }, false);
                }
        }


        /// <summary>
        /// Context-menu version of increasing decimals; it rebuilds every row's cache via
        /// RefreshValues, then stores the setting.
        /// </summary>
        private void IncDecimals(object sender, RoutedEventArgs e)
        {
            int idx = GraphView.GetActiveCell().RangeStart.Value;
            MeasurementItem item = measurementListItems[idx];
            if (item != null)
            {
                item.decimals = item.decimals + 1;
                this.RefreshValues();
                DoUpdateUnitsDecimals(new List<MeasurementItem>() { item }, false);
            }
        }
        private void DecDecimals(object sender, RoutedEventArgs e)
        {
            int idx = GraphView.GetActiveCell().RangeStart.Value;
            MeasurementItem item = measurementListItems[idx];
            if (item != null)
            {

                // At zero decimals nothing happens: no refresh and no save.
                if (item.decimals > 0)
                {
                    item.decimals--;

                    this.RefreshValues();
                    DoUpdateUnitsDecimals(new List<MeasurementItem>() { item }, false);
                }
            }
        }


        /// <summary>
        /// Stores one LayoutParameterConfig per item, keyed by group type, tab name and parameter,
        /// then saves the file once after the loop. With storeValues set, the unit is normalized by
        /// parsing it with the user's default unit type and taking its symbol. A non-blank
        /// classOfInstruments must be a LayoutGroupKind member name, since Enum.Parse throws
        /// otherwise; blank or null group and tab fall back to the current layout.
        /// </summary>
        private void DoUpdateUnitsDecimals(List<MeasurementItem> transientItems,
            bool storeValues,
            string? classOfInstruments = null,
            string? tabName = null)
        {
            // Dynamic groups are never persisted, matching LoadUnitsDecimals, which never loads
            // for them.
            if (MainWindow2.GetLayout().GetLayoutGroupType() == LayoutGroupKind.Dynamic) return;
            if (transientItems == null || !transientItems.Any()) return;
            foreach (MeasurementItem item in transientItems)
            {
                string? unit = item.targetUnitStr;
                if (storeValues)
                    unit = UnitConverter.ParseUnit(item.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();

                // Let's save
                LayoutParameterConfig parameterConfig = new LayoutParameterConfig()
                {
                    LayoutGroupType = string.IsNullOrWhiteSpace(classOfInstruments) ?
                        MainWindow2.GetLayout().GetLayoutGroupType() :
                        Enum.Parse<LayoutGroupKind>(classOfInstruments),
                    TabName = string.IsNullOrWhiteSpace(tabName) ?
                        MainWindow2.GetLayout().GetActiveTab().Name :
                        tabName,

                    ParameterName = item.parameterName,
                    UnitSymbol = unit,
                    Decimals = item.decimals,
                    Label = item.itemName
                };
                MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(parameterConfig, false);
            }
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        /// <summary>
        /// The interval comes from the Tag of the menu item this handler is attached to (e.Source),
        /// which must hold the milliseconds as a decimal string; the row comes from the active
        /// cell.
        /// </summary>
        private void SubMenuItem_Click_PollingInterval(object sender, RoutedEventArgs e)
        {
            // Now get the new value
            int newValue = int.Parse((string)((MenuItem)e.Source).Tag);

            if (e.OriginalSource is MenuItem clickedMenuItem && clickedMenuItem.Header != null)
            {
                int thatIdx = GraphView.GetActiveCell().RangeStart.Value;
                MeasurementItem item = measurementListItems[thatIdx];
                if (item == null) return;
                try
                {
                    // The in-memory channel and the channel settings are both updated, and then
                    // the logging channels are refreshed so the new interval takes effect.
                    LoggingChannel? thatChannel = MainWindow2.GetLayout().loggingChannelManager.FindChannel(item.parameterName); // Get channel
                    if (thatChannel != null)
                        thatChannel.loggingIntervalMs = newValue;

                    ChannelSettingsControl.SetIntervalForChannel(item.parameterName, newValue);
                    MainWindow2.GetInstance().RefreshLoggingChannels();// restart
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs on each menu opening with a fresh array, so the previous row's check mark is
        /// cleared. An interval of 200 sets index 4 and the header "Polling _Speed: _200ms"; an
        /// interval not in the list sets no flag and leaves the header unchanged.
        /// </summary>
        private void DoInitPollingIntervalSettings(string channelName, MenuItem pollingMenuItem)
        {
            PollingIntervalBools = new bool[7];
            if (!String.IsNullOrWhiteSpace(channelName))
            {


                LoggingChannel? loggingChannel = MainWindow2.GetLayout().loggingChannelManager.FindChannel(channelName);
                if (loggingChannel != null)
                {
                    if (pollingIntervalMenuitemOrder.Contains(loggingChannel.loggingIntervalMs))
                    {
                        int idx = pollingIntervalMenuitemOrder.IndexOf(loggingChannel.loggingIntervalMs);
                        PollingIntervalBools[idx] = true;
                        if (pollingIntervalMenuitemName.ContainsKey(loggingChannel.loggingIntervalMs))
                        {
                            // The header must keep the "Polling _Speed:" prefix, because
                            // DoContextMenuOpening finds this menu item by that substring.
                            if (pollingMenuItem != null) pollingMenuItem.Header = ("Polling _Speed: ") + pollingIntervalMenuitemName[loggingChannel.loggingIntervalMs];
                        }
                        RaisePropertyChanged(nameof(PollingIntervalBools));
                    }
                }
            }
        }


        // GLOBAL SETTER

        public void ResetUnits(string? settingsTabClassOfInstruments = null, string? settingsTabName = null)
        {
            // Normalizes each item's unit to its symbol under the user's default unit type, stores
            // every item for the given or current group and tab, and then rebuilds the caches and
            // redraws.
            foreach (MeasurementItem item in measurementListItems)
            {
                UnitDefinition unit = UnitConverter.ParseUnit(item.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
                item.targetUnitStr = unit.GetSymbol();

            }
            DoUpdateUnitsDecimals(measurementListItems, true, settingsTabClassOfInstruments, settingsTabName);
            RefreshValues();
        }

        private void DoCopyToClipboard(object sender, RoutedEventArgs e)
        {
            ClipboardHelper.SetText(GraphView.ExportSelectionText(false, true, '\t'));
        }



        private void DoContextMenuOpening(object sender, ContextMenuEventArgs e)
        {

            // Raised before the early return, so the decimals menu visibility is updated even when
            // no row is active.
            RaisePropertyChanged(nameof(IsDecimalsContextMenuVisible)); // Update Visibility

            if (GraphView.GetActiveCell() == null || !GraphView.GetActiveCell().RangeStart.HasValue) return; // Can't update anything unless we know what item is selected

            MeasurementItem item = null;
            int thatIdx = GraphView.GetActiveCell().RangeStart.Value;

            item = measurementListItems[thatIdx];
            if (item != null && item.possibleUnits != null && item.possibleUnits.Any())
            {
                // A single empty-string entry counts as having no alternative units, so the units
                // submenu is hidden.
                if (item.possibleUnits.Count == 1 && item.possibleUnits.FirstOrDefault() == string.Empty)
                    Units = new List<string>();
                else
                    Units = item.possibleUnits;
            }
            else
                Units = new List<string>();

            // Find the polling interval context menu item based on Header, explicit
            MenuItem pollingMenuItem = null;

            ContextMenu? contextMenu = sender as System.Windows.Controls.ContextMenu;
            if (contextMenu != null)
            {
                foreach (var item_ in contextMenu.Items)
                {
                    MenuItem? menuItem = item_ as MenuItem; 
                    if (menuItem != null && menuItem.Header.ToString().Contains("Polling _Speed:"))
                    {
                        pollingMenuItem = menuItem;
                        break; // end foreach
                    }
                }
            }
            // Without an item an empty name is passed, so every polling flag stays false.
            DoInitPollingIntervalSettings(item != null ? item.parameterName : string.Empty, pollingMenuItem);
        }

        /// <summary>
        /// Shape of the JSON written by SerializedString and read by the string constructor.
        /// </summary>
        public sealed class PanelState
        {
            public List<MeasurementItem> measurementListItems { get; set; }

            public double[] columnWidths { get; set; }

            public string subwindowName { get; set; }
        }
    }
}
