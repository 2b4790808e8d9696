/*
 * Shows a vertical stack of measurement charts, one for each setting of Group kind, built from an
 * editor's top-level groups or from a JSON snapshot that GetDescription writes. ArrangeElements
 * gives each chart an equal slice of the height and aligns their plot areas on the widest left
 * margin. A click, or a drag that starts inside the plot, moves the data logger cursor by turning
 * the pointer x into a fraction of the visible time span. OnSettingsChanged later reuses that
 * fraction to put the cursor back after it rebuilds the charts. Ctrl-click opens a
 * ValueTableWindow, which lists first, last, difference, min and max for each measurement between
 * the cursor and the clicked time. ValueEqualsConverter compares a bound value with a parameter by
 * their string forms.
 */
using App.Charting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.Json;
using System.Diagnostics.Metrics;
using log4net;

namespace App.Charting
{
    /// <summary>
    /// ChartGroupPanel.xaml 的交互逻辑
    /// </summary>
    public sealed partial class ChartGroupPanel : UserControl, IChartHost
    {
        /// <summary>
        /// Panel title. The editor constructor replaces the empty initial value with a default
        /// label, the JSON constructor takes it from the saved state, and SetTitle overwrites it.
        /// </summary>
        string displayName = "";
        /// <summary>
        /// Top-level measurement settings that GetDescription serializes; only entries of kind
        /// Group get a chart.
        /// </summary>
        public List<MeasurementSetting> groups;
        /// <summary>
        /// MoveCursorTo sets this and MouseMove clears it once the left button is up, so drag moves
        /// update the cursor only after a press has started a drag.
        /// </summary>
        bool m_graphDragging = false;

        /// <summary>
        /// Lower bounds that ArrangeElements clamps to; GetMinimumHeight and GetMinimumWidth return
        /// the same numbers as literals.
        /// </summary>
        private double minHeight = 50;
        private double minWidth = 100;
        /// <summary>
        /// Widest availableWidth any chart has reported. It only grows and is not reset on rebuild,
        /// so every chart's plot area starts at a shared left edge.
        /// </summary>
        private double m_graphContentLeft;
        /// <summary>
        /// Cursor position from the last MoveCursorTo, as a fraction of the visible time span,
        /// which may lie slightly outside 0..1 after a drag; OnSettingsChanged reapplies it.
        /// </summary>
        private double m_targetValueChangePrecent;

        /// <summary>
        /// Charts in row order: the chart at index i sits in grid row i, which SelectGroupAtPointer
        /// and OnGraphScaled depend on.
        /// </summary>
        List<MeasurementGraphControl> graphControls = new List<MeasurementGraphControl>();
        /// <summary>
        /// -1 means no chart is selected, and OnGraphScaled ignores gestures until a click picks
        /// one.
        /// </summary>
        int selectedGroupIndex = -1;
        /// <summary>
        /// ToList gives the panel its own list, but the setting objects inside are the editor's
        /// own, so later edits here change them too. Logging channels are refreshed after the
        /// charts exist.
        /// </summary>
        public ChartGroupPanel(MeasurementEditorWindow2 editor)
        {
            groups = editor.TopLevelGroups.ToList();
            // The field starts as an empty string, so this constructor always applies the default
            // label.
            if (String.IsNullOrWhiteSpace(displayName))
            {
                displayName = "选项";
            }

            InitializeGroups();
            MainWindow2.GetInstance().RefreshLoggingChannels();
        }
        /// <summary>
        /// Units are restored first and predefined parameters applied next, so the charts that
        /// InitializeGroups builds already see possibleUnits and the predefined labels.
        /// </summary>
        public ChartGroupPanel(String json)
        {
            PanelState state = JsonSerializer.Deserialize<PanelState>(json, JsonOptions.Options);
            if (state != null)
            {
                UpdatePossibleUnits(state);
            }
            displayName = state.subwindowName;
            groups = state.groupSelectorItems;
            // Overwrites the label, unit, decimals, range and color saved for each child with the
            // predefined values, where such values exist.
            ApplyPredefinedParameters(groups);
            InitializeGroups();
        }

        #region 子窗口大小调整

        /// <summary>
        /// 控件最小高度
        /// </summary>
        public double GetMinimumHeight()
        {
            return 50;
        }

        /// <summary>
        /// 控件最小宽度
        /// </summary>
        public double GetMinimumWidth() { return 100; }
        #endregion
        #region 个性化视图
        public string GetDisplayName()
        {
            return displayName;
        }
        public void OnStatusChanged(string name)
        {
            displayName = name;
        }
        void ApplyPredefinedParameters(IEnumerable<MeasurementSetting> settings)
        {
            // Predefined values exist only for a non-Dynamic group kind with an active layout, so
            // any other case leaves the settings untouched.
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetActiveLayout() == null || MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic)
            {
                return;
            }
            if (settings == null || !settings.Any())
            {
                return;
            }

            foreach (var item in settings)
            {
                foreach (var childNode in item.childNodes)
                {
                    // The key joins group and measurement names with an underscore: group "Engine"
                    // and measurement "Rpm" look up "Engine_Rpm". When the config is null, the
                    // child keeps its saved values.
                    LayoutParameterConfig config = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<LayoutParameterConfig>(MainWindow2.GetLayout().GetGroupKind(), MainWindow2.GetLayout().GetActiveLayout().Name, item.itemName + "_" + childNode.measurementName);
                    if (config != null)
                    {
                        childNode.itemName = config.Label;
                        childNode.targetUnitStr = config.UnitSymbol;
                        childNode.decimals = config.Decimals;
                        childNode.minRange = config.MinValue;
                        childNode.maxRange = config.MaxValue;
                        childNode.color = config.Color;
                    }
                }
            }
        }
        /// <summary>
        /// Both constructors reach InitializeComponent through here. maxChildCount starts at 1, so
        /// the figure passed to every chart is at least 1 even when all groups are empty. Each
        /// child's parent link is set before any chart is built.
        /// </summary>
        void InitializeGroups()
        {
            InitializeComponent();
            int maxChildCount = 1;
            foreach (var item1 in groups)
            {
                if (item1.childNodes.Count > maxChildCount)
                {
                    maxChildCount = item1.childNodes.Count;
                }
                foreach (var item2 in item1.childNodes)
                {
                    item2.parent = item1;
                }
            }

            #region
            for (int i = 0; i < groups.Count; i++)
            {
                MeasurementSetting groupSelectorItem = groups[i];
                switch (groupSelectorItem.itemType)
                {
                    case MeasurementSetting.NodeKind.Group:
                        MeasurementGraphControl markupSelectorItem = new MeasurementGraphControl(groupSelectorItem.childNodes.ToList(), maxChildCount, groupSelectorItem.itemName);
                        rootGrid.Children.Add(markupSelectorItem);
                        rootGrid.RowDefinitions.Add(new RowDefinition());
                        // The row index is the count of charts placed so far, so groups that are
                        // not Markup take no row.
                        Grid.SetRow(markupSelectorItem, graphControls.Count);
                        graphControls.Add(markupSelectorItem);
                        break;

                    default:
                        break;
                }
            }
            #endregion
            // First layout pass, using whatever Width and Height the control has at this point.
            ArrangeElements(0, 0, Width, Height);
        }
        /// <summary>
        /// For each child whose measurement the tune knows, replaces possibleUnits with the units
        /// compatible with that measurement's unit. Unknown measurements and groups with null
        /// childNodes are skipped.
        /// </summary>
        void UpdatePossibleUnits(PanelState state)
        {
            if (state == null || state.groupSelectorItems == null)
            {
                return;
            }

            foreach (var item1 in state.groupSelectorItems)
            {
                if (item1.childNodes == null)
                {
                    continue;
                }
                foreach (var item2 in item1.childNodes)
                {
                    MeasurementInfo info = MainWindow2.GetTune().FindMeasurement(item2.measurementName);
                    if (info != null)
                    {
                        UnitDefinition unit = UnitConverter.FindUnit(info.Unit, false);
                        item2.possibleUnits = UnitConverter.GetCompatibleUnits(unit);
                    }
                }
            }
        }
        public void UpdateScaleLabels()
        {
            foreach (var item in graphControls)
            {
                item.UpdateScaleLabels();
            }
        }
        /// <summary>
        /// Lays out the charts in two passes. The first pass lets each chart report its
        /// availableWidth. If any report exceeds m_graphContentLeft, the second pass pushes the new
        /// maximum to every chart and lays them out again. The oldX and oldY arguments play no part
        /// in the result.
        /// </summary>
        public void ArrangeElements(double oldX, double oldY, double Width, double Height)
        {
            try
            {
                if (Height < minHeight)
                {
                    Height = minHeight;
                }
                if (Width < minWidth)
                {
                    Width = minWidth;
                }
                // Rounds the height down to a multiple of the chart count: with 3 charts and a
                // height of 301, (int)(100.33) = 100 gives 300, so each chart gets exactly 100.
                Height = (int)(Height / graphControls.Count) * graphControls.Count;
                this.Width = Width;
                this.Height = Height;

                bool Left_Canvas_Update = false;
                foreach (var item in graphControls)
                {
                    item.ArrangeElements(0, 0, Width, Height / graphControls.Count);
                    if (item.availableWidth > m_graphContentLeft)
                    {
                        m_graphContentLeft = item.availableWidth;
                        Left_Canvas_Update = true;
                    }
                }

                if (Left_Canvas_Update)
                {
                    foreach (var item in graphControls)
                    {
                        item.SetAvailableWidth(m_graphContentLeft);
                        item.ArrangeElements(0, 0, Width, Height / graphControls.Count);
                    }
                }

                if (graphControls.Count > 0)
                {
                    // Chart 0 stands in for all charts, because after the width sync they share
                    // one legend width and one plot width.
                    double graphEmptyTimeLeft = graphControls[0].legendCanvas.Width;
                    double graphContentWidth = graphControls[0].graphWidth;

                    // Each handle is a tenth of the plot width. With a legend of 80 and a plot of
                    // 500, the left handle sits at 80 and is 50 wide, and the right handle sits at
                    // 80 + 500 - 50 = 530.
                    Canvas.SetLeft(leftHandle, graphEmptyTimeLeft);
                    leftHandle.Width = graphContentWidth / 10;
                    leftHandle.Height = Height;

                    rightHandle.Width = graphContentWidth / 10;
                    rightHandle.Height = Height;
                    Canvas.SetLeft(rightHandle, graphEmptyTimeLeft + graphContentWidth - rightHandle.Width);
                }
                
            }
            catch { }
        }

        public void OnDataChanged(object data)
        {
            foreach (var item in graphControls)
            {
                item.OnDataChanged(data);
            }
        }
        /// <summary>
        /// Produces the JSON that the string constructor reads back: the current group list with
        /// its children and the panel title.
        /// </summary>
        public string GetDescription()
        {
            PanelState state = new PanelState();
            state.groupSelectorItems = groups;
            state.subwindowName = displayName;
            return JsonSerializer.Serialize(state, JsonOptions.Options);
        }
        /// <summary>
        /// Merges the measurement names of all charts into one set, so a name used by two charts
        /// appears once; the array order follows the HashSet.
        /// </summary>
        public string[] GetMeasurementNames()
        {
            HashSet<string> hashSet = new HashSet<string>();
            foreach (var item in graphControls)
            {
                string[] s = item.GetMeasurementNames();
                foreach (string name in s)
                {
                    if (!hashSet.Contains(name))
                    {
                        hashSet.Add(name);
                    }
                }
            }
            return hashSet.ToArray();
        }
        public string[] GetSecondaryMeasurementNames()
        {
            return null;
        }
        #region IChartHost
        public string GetTitle() => GetDisplayName();
        public void SetTitle(string title) => OnStatusChanged(title);
        public void SetBounds(double left, double top, double width, double height) => ArrangeElements(left, top, width, height);
        public void SetChildValue(object value) => OnDataChanged(value);
        public string Serialize() => GetDescription();
        public string[] GetChildUnitNames() => GetMeasurementNames();
        public string[] GetLabelKeys() => GetSecondaryMeasurementNames();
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
            return LayoutKind.ChartGroup;
        }

        /// <summary>
        /// fraction = (x - plotLeft) / plotWidth. With insideOnly set, points outside the plot are
        /// ignored. Otherwise the overshoot is damped to a tenth: 20 px left of a 400 px plot gives
        /// -0.05, which becomes -0.005, and 1.2 becomes 1.02. The cursor time is viewStart +
        /// fraction * TimeScales[zoom]; with a view start of 10, a scale of 60 and a fraction of
        /// 0.25, that is 25.
        /// </summary>
        void MoveCursorTo(Point position, bool insideOnly)
        {
            if (graphControls.Count == 0)
            {
                return;
            }
            double graphLeft = graphControls[0].legendCanvas.Width;
            double graphRight = graphControls[0].legendCanvas.Width + graphControls[0].graphWidth;

            double graphTimePrecent = (position.X - graphLeft) / (graphRight - graphLeft);
            if (insideOnly)
            {
                if (graphTimePrecent < 0 || graphTimePrecent > 1)
                {
                    return;
                }
            }
            if (graphTimePrecent < 0)
            {
                graphTimePrecent = graphTimePrecent / 10;
            }
            if (graphTimePrecent > 1)
            {
                graphTimePrecent = 1 + (graphTimePrecent - 1) / 10;
            }

            // Marks the drag as active so that MouseMove keeps calling back here until the button
            // is released.
            m_graphDragging = true;
            m_targetValueChangePrecent = graphTimePrecent;
            double cursorTime = MainWindow2.GetDataLogger().GetViewStart() + graphTimePrecent * ChartData.TimeScales[MainWindow2.GetDataLogger().GetZoomLevel()];
            MainWindow2.GetDataLogger().SetCursorTime(cursorTime, false, false, true);
        }
        /// <summary>
        /// Focus is taken first in both branches. Ctrl-click computes the clicked time as
        /// MoveCursorTo does, but refuses points outside the plot and caps the time at the logger's
        /// end time. The samples are then fetched between the cursor and that time, earlier bound
        /// first, and the table opens modally only when more than one sample comes back. A plain
        /// click registers the drag and selection handlers and starts a drag only from inside the
        /// plot.
        /// </summary>
        private void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FontHelper.FocusControl(FontHelper.FindHostControl(this));
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (graphControls.Count == 0 || MainWindow2.GetDataLogger().GetData() == null)
                {
                    return;
                }
                Point p = e.GetPosition(this);
                double graphLeft = graphControls[0].legendCanvas.Width;
                double graphRight = graphControls[0].legendCanvas.Width + graphControls[0].graphWidth;

                double graphTimePrecent = (p.X - graphLeft) / (graphRight - graphLeft);
                if (graphTimePrecent < 0 || graphTimePrecent > 1)
                {
                    return;
                }

                double cursorTime = MainWindow2.GetDataLogger().GetViewStart() + graphTimePrecent * ChartData.TimeScales[MainWindow2.GetDataLogger().GetZoomLevel()];

                if (cursorTime > MainWindow2.GetDataLogger().GetEndTime())
                {
                    cursorTime = MainWindow2.GetDataLogger().GetEndTime();
                }

                List<SignalData> points;
                // FindSamples takes the earlier time first, so the bounds are swapped when the
                // click lies before the current cursor.
                if (cursorTime > MainWindow2.GetDataLogger().GetCursorTime())
                {
                    points = MainWindow2.GetDataLogger().GetData().FindSamples(MainWindow2.GetDataLogger().GetCursorTime(), cursorTime);
                }
                else
                {
                    points = MainWindow2.GetDataLogger().GetData().FindSamples(cursorTime, MainWindow2.GetDataLogger().GetCursorTime());
                }

                if (points != null && points.Count > 1)
                {
                    ValueTableWindow valueTableWindow = new ValueTableWindow(points, GetMeasurementNames()) { Owner = MainWindow2.GetInstance() };
                    valueTableWindow.ShowDialog();
                }
                return;
            }
            else
            {
                // The handlers are registered through the main window, and DetachHandlers clears
                // them by passing nulls.
                MainWindow2.GetInstance().SetSplitterHandlers(MouseMove, SelectGroupAtPointer);
                MoveCursorTo(e.GetPosition(this), true);
            }
        }

        /// <summary>
        /// Drag moves pass insideOnly as false, so the cursor can run slightly past the visible
        /// span in damped steps, while any move with the button up ends the drag.
        /// </summary>
        private void MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (m_graphDragging)
                {
                    MoveCursorTo(e.GetPosition(this), false);
                }
            }
            else
            {
                m_graphDragging = false;
            }
        }

        /// <summary>
        /// The wheel delta goes to the logger's zoom unchanged; charts follow the zoom level
        /// through TimeScales.
        /// </summary>
        void ZoomOnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MainWindow2.GetDataLogger().Zoom(e.Delta);
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }
        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Scaling gestures reach only the chart picked by the last SelectGroupAtPointer, and are
        /// dropped while the index is -1.
        /// </summary>
        public void OnGraphScaled(GraphLayoutHelper.PointerArgs action, double amount)
        {
            if (this.selectedGroupIndex >= 0)
            {
                graphControls[this.selectedGroupIndex].OnGraphScaled(action, amount);
            }
        }
        /// <summary>
        /// Detaches every chart, clears the splitter handlers set on mouse down and drops the
        /// DataContext.
        /// </summary>
        public void DetachHandlers()
        {
            if (graphControls != null)
            {
                foreach (var item in graphControls)
                {
                    item.DetachHandlers();
                }
            }
            MainWindow2.GetInstance().SetSplitterHandlers(null, null);
            DataContext = null;
        }
        public void OnSelectionChanged(int index)
        {
        }
        /// <summary>
        /// Maps y to a chart row: with Height 300 and 3 charts, y 150 gives 1, and any y below the
        /// bottom clamps to 2. The int cast truncates toward zero, so y -10 gives -0.1 and then 0;
        /// only y of -100 or less yields -1, which means no selection.
        /// </summary>
        private void SelectGroupAtPointer(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this);
            selectedGroupIndex = GraphLayoutHelper.Clamp(((int)(p.Y * graphControls.Count / Height)), -1, graphControls.Count - 1);
        }

        /// <summary>
        /// Passes the visibility flag on to every chart.
        /// </summary>
        public void OnVisibilityChanged(bool visible)
        {
            foreach (var item in graphControls)
            {
                item.OnVisibilityChanged(visible);
            }
        }

        public HitTester.LayoutMode GetViewMode() { return HitTester.LayoutMode.Default; }
        #endregion
        #region 生成组动作
        /// <summary>
        /// Rebuilds the charts after a settings change. Each child's target unit is normalized to
        /// the symbol of the unit found with the user's default unit type, and the max child count
        /// and parent links are recomputed. The grid, its rows and the chart list are then cleared
        /// and refilled as in InitializeGroups. Each chart saves its configs with the given source
        /// and target names, the predefined layout parameter file is written, the panel is laid out
        /// again and the cursor is restored.
        /// </summary>
        public void OnSettingsChanged(string sourceName = null, string targetName = null)
        {
            int maxChildCount = 1;

            foreach (var item4 in groups)
            {
                foreach (var item5 in item4.childNodes)
                {
                    UnitDefinition unit = UnitConverter.FindUnit(item5.targetUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
                    item5.targetUnitStr = unit.GetSymbol();
                }
                if (item4.childNodes.Count > maxChildCount)
                {
                    maxChildCount = item4.childNodes.Count;
                }
                foreach (var item5 in item4.childNodes)
                {
                    item5.parent = item4;
                }
            }

            // Children, row definitions and the chart list are cleared together, so grid rows and
            // graphControls indices stay aligned.
            rootGrid.Children.Clear();
            rootGrid.RowDefinitions.Clear();
            graphControls.Clear();

            #region
            for (int i = 0; i < groups.Count; i++)
            {
                MeasurementSetting groupSelectorItem = groups[i];
                switch (groupSelectorItem.itemType)
                {
                    case MeasurementSetting.NodeKind.Group:
                        MeasurementGraphControl markupSelectorItem = new MeasurementGraphControl(groupSelectorItem.childNodes.ToList(), maxChildCount, groupSelectorItem.itemName);
                        rootGrid.Children.Add(markupSelectorItem);
                        rootGrid.RowDefinitions.Add(new RowDefinition());
                        Grid.SetRow(markupSelectorItem, graphControls.Count);
                        graphControls.Add(markupSelectorItem);
                        break;

                    default:
                        break;
                }
            }

            foreach (var item in graphControls)
            {
                item.SaveAllConfigs(false, true, sourceName, targetName);
            }
            #endregion
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
            // m_graphContentLeft keeps its old value here, so the rebuilt charts start at a left
            // edge no narrower than before.
            ArrangeElements(0, 0, Width, Height);

            // Restores the cursor at the same relative place under the current view: a fraction of
            // 0.5 with a view start of 100 and a scale of 20 gives 110.
            double cursorTime = MainWindow2.GetDataLogger().GetViewStart() + m_targetValueChangePrecent * ChartData.TimeScales[MainWindow2.GetDataLogger().GetZoomLevel()];
            MainWindow2.GetDataLogger().SetCursorTime(cursorTime, false, false, true);
        }
        #endregion

        /// <summary>
        /// Carries the panel title and the group list through JSON; GetDescription fills it and the
        /// string constructor reads it.
        /// </summary>
        public sealed class PanelState
        {
            private string subwindowNameValue;
            private List<MeasurementSetting> groupSelectorItemsValue;

            public string subwindowName { get => subwindowNameValue; set => subwindowNameValue = value; }
            public List<MeasurementSetting> groupSelectorItems { get => groupSelectorItemsValue; set => groupSelectorItemsValue = value; }
        }
    }


    /// <summary>
    /// Convert gives true only when both values are non-null and their strings match, so a value of
    /// 2 with a parameter of "2" gives true. ConvertBack returns the parameter as an int only when
    /// the value is true and the parameter parses; otherwise Binding.DoNothing leaves the source
    /// unchanged.
    /// </summary>
    public sealed class ValueEqualsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return false;
            return value.ToString() == parameter.ToString();

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
            {
                int i;
                if (int.TryParse(parameter.ToString(), out i))
                    return i;
            }

            return Binding.DoNothing;


        }
    }


    /// <summary>
    /// ValueTableWindow.xaml 的交互逻辑
    /// </summary>
    public sealed partial class ValueTableWindow : Window
    {
        /// <summary>
        /// One row per measurement plus row 0 for time, and six columns: label, first, last,
        /// difference, min and max.
        /// </summary>
        private ValueCell[,] cells;
        /// <summary>
        /// Cell and header fonts come from localized font-name strings.
        /// </summary>
        System.Windows.Media.FontFamily cellFont = FontHelper.GetFontFamily(Localizer.GetString(2071437826));
        int cellFontSize = 12;
        System.Windows.Media.FontFamily headerFont = FontHelper.GetFontFamily(Localizer.GetString(2071437879));
        int headerFontSize = 12;

        /// <summary>
        /// Expects a non-empty samples list; the mouse handler opens this window only when there
        /// are at least two samples.
        /// </summary>
        public ValueTableWindow(List<SignalData> samples, string[] targetNames)
        {
            InitializeComponent();

            cells = new ValueCell[targetNames.Length + 1, 6];
            int row;
            SolidColorBrush backgroundColor = BrushFactory.GetSolidBrush(Colors.Transparent);
            // Cells are rented as one flat block, and cell (row, col) maps to index row * 6 + col:
            // row 2, column 3 is element 15.
            ValueCell[] templateArray = ValueCell.RentRange((targetNames.Length + 1) * 6);
            ChartData data = MainWindow2.GetDataLogger().GetData();
            SignalData firstSample = samples[0];
            SignalData lastSample = samples[samples.Count - 1];
            // Channel index for each name, or -1 when the logged data has no such channel; those
            // rows show blanks.
            int[] measureItemIndex = new int[targetNames.Length];
            for (int i = 0; i < targetNames.Length; i++)
            {
                if (data.ChannelIndex.ContainsKey(targetNames[i]))
                {
                    measureItemIndex[i] = data.ChannelIndex[targetNames[i]];
                }
                else
                {
                    measureItemIndex[i] = -1;
                }
            }

            double[] minValues = new double[targetNames.Length];
            double[] maxValues = new double[targetNames.Length];

            // Min and max are seeded with the first sample and then scanned over all samples, for
            // channels that exist only.
            for (row = 0; row < targetNames.Length; row++)
            {
                if (measureItemIndex[row] >= 0)
                {
                    minValues[row] = samples[0].bbee[measureItemIndex[row]];
                    maxValues[row] = samples[0].bbee[measureItemIndex[row]];
                    foreach (var j in samples)
                    {
                        if (j.bbee[measureItemIndex[row]] < minValues[row])
                        {
                            minValues[row] = j.bbee[measureItemIndex[row]];
                        }
                        if (j.bbee[measureItemIndex[row]] > maxValues[row])
                        {
                            maxValues[row] = j.bbee[measureItemIndex[row]];
                        }
                    }
                }
            }



            // Row 0 holds time: the first and last sample's bbec, their difference, and the first
            // and last again in the min and max columns.
            for (row = 0; row < targetNames.Length + 1; row++)
            {
                cells[row, 0] = templateArray[row * 6];
                cells[row, 0].SetEmpty();
                cells[row, 0].ApplyStyle(backgroundColor, ThemeBrushes.ControlBrush, cellFont, cellFontSize);
                if (row == 0)
                {
                    cells[row, 0].ApplyValue(Localizer.GetString(2071440084));
                }
                else
                {
                    // Uses the workspace label for the measurement and falls back to the raw name
                    // when the label is null or empty.
                    string tooltipString = MainWindow2.GetWorkspace().GetMeasurementLabel(targetNames[row - 1]);
                    if (string.IsNullOrEmpty(tooltipString))
                        cells[row, 0].ApplyValue(targetNames[row - 1]);
                    else
                        cells[row, 0].ApplyValue(tooltipString);
                }
                // Every value cell is reset and blanked first, so rows for missing channels need
                // no further writes.
                for (int column = 1; column < 6; column++)
                {
                    cells[row, column] = templateArray[row * 6 + column];
                    cells[row, column].SetEmpty();
                    cells[row, column].ApplyStyle(backgroundColor, ThemeBrushes.ControlBrush, cellFont, cellFontSize);
                    cells[row, column].ApplyValue(string.Empty);
                }
                if (row == 0)
                {
                    cells[row, 1].ApplyValue(firstSample.bbec);
                    cells[row, 2].ApplyValue(lastSample.bbec);
                    cells[row, 3].ApplyValue(lastSample.bbec - firstSample.bbec);
                    cells[row, 4].ApplyValue(firstSample.bbec);
                    cells[row, 5].ApplyValue(lastSample.bbec);
                }
                else if (measureItemIndex[row - 1] >= 0)
                {
                    // Difference is last minus first: first 3.5 and last 5.0 give 1.5, and a
                    // falling signal gives a negative value.
                    cells[row, 1].ApplyValue(firstSample.bbee[measureItemIndex[row - 1]]);
                    cells[row, 2].ApplyValue(lastSample.bbee[measureItemIndex[row - 1]]);
                    cells[row, 3].ApplyValue(lastSample.bbee[measureItemIndex[row - 1]] - firstSample.bbee[measureItemIndex[row - 1]]);
                    cells[row, 4].ApplyValue(minValues[row - 1]);
                    cells[row, 5].ApplyValue(maxValues[row - 1]);
                }
                else
                {
                    cells[row, 1].ApplyValue(string.Empty);
                    cells[row, 2].ApplyValue(string.Empty);
                    cells[row, 3].ApplyValue(string.Empty);
                    cells[row, 4].ApplyValue(string.Empty);
                    cells[row, 5].ApplyValue(string.Empty);
                }
            }

            valueGrid.SetCells(cells);
            // Six localized labels for the header, one for each of the six columns.
            valueGrid.SetRowLabels(true, [Localizer.GetString(2071440067), Localizer.GetString(2071440126), Localizer.GetString(2071440104), Localizer.GetString(2071440026), Localizer.GetString(2071440022), Localizer.GetString(2071440012)], BrushFactory.GetSolidBrush(Colors.Transparent), ThemeBrushes.HighlightBrush, headerFont, headerFontSize, HorizontalAlignment.Left);
            valueGrid.SetAllRowHeights(22);
        }

        /// <summary>
        /// The grid follows the canvas size, and columns share the width equally once it exceeds
        /// 10: a width of 600 gives 100 per column.
        /// </summary>
        private void OnCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            valueGrid.Width = e.NewSize.Width;
            valueGrid.Height = e.NewSize.Height;
            if (e.NewSize.Width > 10)
            {
                valueGrid.SetAllColumnWidths(e.NewSize.Width / 6);
            }
        }
    }
}
