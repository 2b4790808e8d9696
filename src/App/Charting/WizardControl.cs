/*
 * A chart-host panel that shows a two-column table with one row per wizard group: the group name,
 * then a choice cell listing that group's parameter names. It is built either from a WizardWindow,
 * keeping only groups that have an entry in the tune's blqd() map, or from JSON state whose group
 * names are resolved against GroupFactory. Both constructors run ApplySavedSelections, then
 * BuildCells, then InitializeLayout, because the layout hands the finished cells to Canvas.
 * Choosing a parameter updates the group, saves the choice to the tune and writes the
 * characteristics. Column widths are kept as fractions of the canvas width, turned into pixels on
 * resize and serialized as fractions.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// WizardGraphKeyboardDrawer.xaml の相互作用ロジック
    /// </summary>
    public sealed partial class WizardControl : System.Windows.Controls.UserControl, IChartHost, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly System.Windows.Media.FontFamily labelFont = FontHelper.lzv("ELDEVO_FFFutura");
        private readonly int labelFontSize = 12;
        private readonly System.Windows.Media.FontFamily headerFont = FontHelper.lzv("ELDEVO_FFAIOSMainFont");
        private readonly int headerFontSize = 12;

        /// <summary>
        /// Floor sizes enforced by ResizeLayout and reported through IChartHost.
        /// </summary>
        private readonly double minWidth = 250;
        private readonly double minHeight = 35;

        private string subWindowName;

        /// <summary>
        /// Fractions of the canvas width for the two columns; columnPixelWidths is a reused
        /// two-element buffer filled from them on every resize.
        /// </summary>
        private double[] columnRatios;
        private double[] columnPixelWidths;

        /// <summary>
        /// Indexed [group row, column], where column 0 is the group name and column 1 is the
        /// parameter choice.
        /// </summary>
        private ValueCell[,] cells;

        private System.Collections.Generic.List<WizardGroup> wizardGroups;
        public System.Collections.Generic.List<WizardGroup> WizardGroups { get { return wizardGroups; } set { wizardGroups = value; } }

        public WizardControl(WizardWindow wd)
        {
            DataContext = this;
            // The blqd() map is keyed by group name, so only groups with a saved selection appear
            // in this view.
            var wgroups = wd.WizardGroups.Where(x => MainWindow2.GetTune().blqd().ContainsKey(x.GroupName)).ToList();
            ApplySavedSelections(wgroups);
            BuildCells(wgroups);
            // Null makes InitializeLayout fall back to an equal 0.5/0.5 split.
            InitializeLayout((double[])null);

            // subWindowName has not been assigned yet in this constructor, so the default name is
            // always applied here.
            if (string.IsNullOrWhiteSpace(subWindowName))
            {
                SetSubWindowName("ELDEVO_WizardGraphKBdefaultName");
            }
        }

        public WizardControl(string serializedState)
        {
            DataContext = this;
            var state = System.Text.Json.JsonSerializer.Deserialize<WizardSettings>(serializedState, JsonOptions.bbah);
            // Unlike the other constructor, groups are not filtered by the tune; they come from
            // GroupFactory by name.
            var wgroups = ResolveGroups(state.WizardGroups);
            ApplySavedSelections(wgroups);
            BuildCells(wgroups);
            // Saved fractions are reused as-is; a missing array falls back to the equal split.
            InitializeLayout(state.ColumnWidths);
            subWindowName = state.SubWindowName;
            if (string.IsNullOrWhiteSpace(subWindowName))
            {
                SetSubWindowName("ELDEVO_WizardGraphKBdefaultName");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
            {
                return;
            }
            PropertyChanged(this, new(propertyName));
        }

        /// <summary>
        /// For each group that has an entry in the tune, selects the parameter with that saved
        /// name. It sets null when no parameter matches and leaves groups without an entry
        /// untouched.
        /// </summary>
        private void ApplySavedSelections(System.Collections.Generic.List<WizardGroup> wgroups)
        {
            foreach (var wgroup in wgroups)
            {
                if (MainWindow2.GetTune().blqd().TryGetValue(wgroup.GroupName, out var selectedName))
                {
                    wgroup.SelectedParameter = wgroup.WizardParameters.FirstOrDefault(x => x.Name == selectedName);
                }
            }
        }

        /// <summary>
        /// Returns matches in GroupFactory order rather than saved order, and duplicate names do
        /// not duplicate groups. A null name list or an empty factory gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<WizardGroup> ResolveGroups(System.Collections.Generic.List<string> WizardGroups)
        {
            if (WizardGroups == null)
            {
                return new();
            }

            var allGroups = GroupFactory.WizardGroups;
            if (allGroups != null && allGroups.Any())
            {
                return allGroups.Where(x => WizardGroups.Contains(x.GroupName)).ToList();
            }
            else
            {
                return new();
            }
        }

        /// <summary>
        /// InitializeComponent runs here, so Canvas exists only after this call. The passed array
        /// becomes columnRatios directly and must have two entries for ResizeLayout.
        /// </summary>
        private void InitializeLayout(double[] columnWidth)
        {
            InitializeComponent();

            if (columnWidth == null)
            {
                columnWidth = new double[2] { 0.5d, 0.5d };
            }
            columnRatios = columnWidth;
            columnPixelWidths = new double[2];

            Canvas.ShowColumnAxis = false;
            Canvas.SetCells(cells);
            Canvas.SetRowLabels(
                true,
                new string[] { "ELDEVO_WizardGraphKBname", "ELDEVO_WizardGraphKBkeyboard" },
                BrushFactory.wcm(Colors.Transparent),
                ThemeBrushes.HighlightBrush,
                headerFont,
                headerFontSize,
                System.Windows.HorizontalAlignment.Left);
            Canvas.SetAllRowHeights(22);
            // Keeps columnRatios in step with column resizes on the canvas; Detach removes this
            // handler.
            Canvas.LayoutChanged += OnLayoutChanged;
        }

        /// <summary>
        /// Rents all 2 × count cells in one call and pairs them by row: row 3 uses insts[6] for the
        /// name and insts[7] for the choice.
        /// </summary>
        private void BuildCells(System.Collections.Generic.List<WizardGroup> wgroups)
        {
            WizardGroups = wgroups;
            var backColor = BrushFactory.wcm(Colors.Transparent);

            cells = new ValueCell[wgroups.Count, 2];

            ValueCell[] insts = ValueCell.RentRange(wgroups.Count * 2);
            for (int wgIndex = 0; wgIndex < wgroups.Count; wgIndex++)
            {
                var foregroundColor = ThemeBrushes.ControlBrush;
                string lblText = wgroups[wgIndex].GroupName;
                string name = wgroups[wgIndex].GroupName;

                // wgroup.Group
                cells[wgIndex, 0] = insts[wgIndex * 2];
                cells[wgIndex, 0].SetEmpty();
                // The group name serves as both the shown value and the tooltip.
                cells[wgIndex, 0].ApplyValueWithTooltip(lblText, name);
                cells[wgIndex, 0].ApplyStyle(backColor, foregroundColor, labelFont, labelFontSize);

                // wgroup.SelectedParameter
                cells[wgIndex, 1] = insts[wgIndex * 2 + 1];
                cells[wgIndex, 1].SetChoices(wgroups[wgIndex].WizardParameters.Select(x => x.Name).ToArray());
                cells[wgIndex, 1].ApplyStyle(backColor, foregroundColor, labelFont, labelFontSize);
                // A choice is preset only when ApplySavedSelections resolved a parameter;
                // otherwise the cell shows no value.
                if (wgroups[wgIndex].SelectedParameter != null)
                {
                    cells[wgIndex, 1].ApplyValue(wgroups[wgIndex].SelectedParameter.Name);
                }
                // Only choice cells subscribe, so edits to name cells never reach
                // OnCellValueChanged.
                cells[wgIndex, 1].OnValueChanged += OnCellValueChanged;
            }
        }

        private void OnCellValueChanged(string testingComboBoxText, object _, ValueCell c)
        {
            // RangeStart is used as the row index into WizardGroups, so a cell without it cannot
            // be mapped and is ignored.
            if (c.RangeStart == null)
            {
                return;
            }

            var newParam = WizardGroups[c.RangeStart.Value].WizardParameters.FirstOrDefault(x => x.Name == testingComboBoxText);

            // Text that is not one of the group's parameter names leaves the selection and the
            // tune unchanged.
            if (newParam == null)
            {
                return;
            }

            WizardGroups[c.RangeStart.Value].SelectedParameter = newParam;

            var wgroup = WizardGroups[c.RangeStart.Value];
            var oop = AlgorithmRegistry.GetPidsForParameter(newParam.Name);
            // The selection is saved to the tune before the parameter's characteristics are sent
            // to the ECU.
            MainWindow2.GetTune().aasj(wgroup.GroupName, newParam.Name);
            GroupFactory.WriteCharacteristics(MainWindow2.GetTune(), oop);
        }

        /// <summary>
        /// Converts pixel widths into fractions: with Canvas.Width 400 and widths [100, 300], the
        /// ratios become [0.25, 0.75]. Arrays that do not have exactly two entries are ignored.
        /// </summary>
        private void OnLayoutChanged(double[] width, double[] _)
        {
            if (width == null || width.Length != 2)
            {
                return;
            }
            for (int i = 0; i < width.Length; i++)
            {
                columnRatios[i] = width[i] / Canvas.Width;
            }
        }

        #region IChartHost
        /// <summary>
        /// Each IChartHost member forwards to a named method below, and several of those targets do
        /// nothing in this view.
        /// </summary>
        public double GetMinimumHeight() => GetMinHeight();
        public double GetMinimumWidth() => GetMinWidth();
        public string GetTitle() => GetSubWindowName();
        public void SetTitle(string title) => SetSubWindowName(title);
        public void SetBounds(double left, double top, double width, double height) => ResizeLayout(left, top, width, height);
        public void SetChildValue(object value) => HandleDataContext(value);
        public string Serialize() => SerializeState();
        public string[] GetChildUnitNames() => GetRowHeaders();
        public string[] GetLabelKeys() => GetColumnHeaders();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnCopyKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnSizeChanged(args, value);
        public void SetSelectedIndex(int index) => OnIndexChanged(index);
        public void SetSelected(bool selected) => SetEnabledState(selected);
        public void Reload(string first, string second) => OnNameChanged(first, second);
        #endregion

        public LayoutKind GetLayoutKind() => LayoutKind.WizardKeyboard;

        public double GetMinWidth() => minWidth;

        public double GetMinHeight() => minHeight;

        public string GetSubWindowName() => subWindowName;

        public void SetSubWindowName(string name)
        {
            subWindowName = name;
        }

        public string[] GetRowHeaders() => null;

        public string[] GetColumnHeaders() => null;

        public void HandleDataContext(object newData) { }

        /// <summary>
        /// Clamps to the minimum size first, so a requested width of 200 becomes 250. Any exception
        /// is swallowed, which can leave the sizes only partly applied.
        /// </summary>
        public void ResizeLayout(double x, double y, double width, double height)
        {
            try
            {
                if (width < minWidth)
                {
                    width = minWidth;
                }
                if (height < minHeight)
                {
                    height = minHeight;
                }

                Width = width;
                base.Height = height;
                Canvas.Width = width;
                Canvas.Height = height;

                // The cast truncates, so with a 0.5 ratio and a width of 301 each column gets 150
                // pixels.
                columnPixelWidths[0] = (int)(columnRatios[0] * width);
                columnPixelWidths[1] = (int)(columnRatios[1] * width);
                Canvas.SetColumnWidths(columnPixelWidths);
            }
            catch { }
        }

        /// <summary>
        /// Stores group identifiers, the title and the column fractions only. Parameter selections
        /// are not stored; the string constructor reapplies them from the tune.
        /// </summary>
        public string SerializeState()
        {
            var state = new WizardSettings();
            state.WizardGroups = WizardGroups == null ? new() : WizardGroups.Select(x => x.Group).ToList();
            state.SubWindowName = subWindowName;
            state.ColumnWidths = columnRatios;

            return System.Text.Json.JsonSerializer.Serialize(state, JsonOptions.bbah);
        }

        /// <summary>
        /// Serialized form of this view's state, shared by SerializeState and the string
        /// constructor through the same JsonOptions.bbah options.
        /// </summary>
        public sealed class WizardSettings
        {
            private string _SubWindowName;
            private System.Collections.Generic.List<string> _WizardGroups;
            private double[] _ColumnWidths;
            public string SubWindowName { get { return _SubWindowName; } set { _SubWindowName = value; } }
            public System.Collections.Generic.List<string> WizardGroups { get { return _WizardGroups; } set { _WizardGroups = value; } }
            public double[] ColumnWidths { get { return _ColumnWidths; } set { _ColumnWidths = value; } }
        }

        /// <summary>
        /// Undoes the LayoutChanged subscription, the canvas mouse handlers and the DataContext set
        /// in the constructors.
        /// </summary>
        public void Detach()
        {
            Canvas.LayoutChanged -= OnLayoutChanged;
            Canvas.DetachMouseHandlers();
            DataContext = null;
        }

        public void OnCopyKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The modifiers must be exactly Control, so Ctrl+Shift+C does not copy; the selection
            // is exported as tab-separated text.
            if (e.Key == System.Windows.Input.Key.C &&
                System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                ClipboardHelper.axhy(Canvas.ExportSelectionText(false, true, '\t'));
            }
        }

        public void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) { }

        public void OnSizeChanged(GraphLayoutHelper.PointerArgs kind, double timestamp) { }

        public void OnIndexChanged(int bank) { }

        /// <summary>
        /// Losing selection clears the canvas selection, while gaining it changes nothing.
        /// </summary>
        public void SetEnabledState(bool isGraph) { if (!isGraph) { Canvas.ClearSelection(true); } }

        public void OnNameChanged(string _1, string _2) { }

        public HitTester.LayoutMode GetViewMode() => Canvas.GetHitTarget();


        private void OnCanvasPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FontHelper.bjzh(FontHelper.bjzg(this));
        }

        /// <summary>
        /// Re-reads saved selections from the tune and then pushes them into the choice cells.
        /// </summary>
        public void Refresh()
        {
            ApplySavedSelections(WizardGroups);
            UpdateSelectionCells();
        }

        private void UpdateSelectionCells()
        {
            // Row i of cells matches WizardGroups[i] because BuildCells built both from the same
            // list. Groups whose saved name no longer matches keep whatever their cell already
            // shows.
            for (int i = 0; i < WizardGroups.Count; i++)
            {
                if (WizardGroups[i].SelectedParameter != null)
                {
                    cells[i, 1].ApplyValue(WizardGroups[i].SelectedParameter.Name);
                }
            }
        }
    }
}
