/*
 * Three WPF pieces live here: a dialog that collects four .txt file paths, a user control that
 * shows one live parameter value, and a converter that turns a width and a height into a spacing
 * value. The dialog keeps each picked path in a public field and sets IsConfirmed only when all
 * four are filled before it closes. ParameterControl is built either from an editor window or from
 * JSON. Both paths end in InitializeParams and then RefreshDisplay. After that, live values come
 * in through UpdateFromValue, are turned into text by the workspace, and are colored in
 * UpdateValue. Its settings can be written back as JSON (SerializeState) or into the predefined
 * layout parameter config (SavePredefinedConfig).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// Dialog for selecting four files.
    /// </summary>
    public sealed partial class FileSelectionWindow : Window
    {
        /// <summary>
        /// Each path stays null until its browse dialog returns a file, and Button_Click refuses to
        /// confirm while any of the four is null or empty.
        /// </summary>
        public string FirstFilePath;
        public string SecondFilePath;
        public string ThirdFilePath;
        public string FourthFilePath;
        /// <summary>
        /// Only Button_Click sets this to true, and only after all four paths pass its check.
        /// Closing the window any other way leaves it false, so a caller can tell a confirm from a
        /// cancel.
        /// </summary>
        public bool IsConfirmed;

        public FileSelectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four browse handlers share one pattern. If the dialog is cancelled, ShowDialog
        /// returns false or null, and the earlier path and label text are kept.
        /// </summary>
        private void FirstBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Functional icon files (*.txt)|*.txt";
            if (ofd.ShowDialog() == true)
            {
                FirstFilePath = ofd.FileName;
                FirstPathLabel.Content = "Value:\n" + ofd.FileName;
            }
        }

        private void ThirdBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Functional icon files (*.txt)|*.txt";
            if (ofd.ShowDialog() == true)
            {
                ThirdFilePath = ofd.FileName;
                ThirdPathLabel.Content = "Value:\n" + ofd.FileName;
            }
        }

        private void FourthBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Functional icon files (*.txt)|*.txt";
            if (ofd.ShowDialog() == true)
            {
                FourthFilePath = ofd.FileName;
                FourthPathLabel.Content = "Value:\n" + ofd.FileName;
            }
        }

        private void SecondBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Functional icon files (*.txt)|*.txt";
            if (ofd.ShowDialog() == true)
            {
                SecondFilePath = ofd.FileName;
                SecondPathLabel.Content = "Value:\n" + ofd.FileName;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(FirstFilePath) || string.IsNullOrEmpty(ThirdFilePath) || string.IsNullOrEmpty(SecondFilePath) || string.IsNullOrEmpty(FourthFilePath))
            {
                MessageBox.Show("Please select all four icon files.");
                return;
            }
            // The flag is set before Close so it can already be read when the caller's ShowDialog
            // returns.
            IsConfirmed = true;
            this.Close();
        }
    }

    /// <summary>
    /// Control that shows the live value of one parameter.
    /// </summary>
    public sealed partial class ParameterControl : UserControl, IChartHost
    {
        private string subwindowNameStr;
        private List<RangeDefinition> _rangeDefinitions;
        private List<ColorItem> _valueDefinitions;
        private bool _isParameterOK;
        private string variableNameStr;
        /// <summary>
        /// Fetched only when the workspace check in InitializeParams fails; otherwise it stays null
        /// and _isTabVerb stays false.
        /// </summary>
        private MeasurementInfo _overrideRow;
        /// <summary>
        /// When true, UpdateValue shows the incoming text as-is and colors it by exact match
        /// against _valueDefinitions instead of by numeric range.
        /// </summary>
        private bool _isTabVerb;
        private string _desiredUnitStr;
        private double minValue;
        private double maxValue;
        /// <summary>
        /// Holds the text last put on ValueLabel. RefreshDisplay feeds it back through UpdateValue,
        /// so a refresh re-parses the shown text rather than a fresh value.
        /// </summary>
        private string _lastVarLiveTokenText;
        private UnitDefinition _actualUnit;
        private UnitDefinition _desiredUnit;
        /// <summary>
        /// A numeric format string used with double.ToString. The "N2" default is replaced by both
        /// constructors.
        /// </summary>
        private string displayFormatStr = "N2";

        /// <summary>
        /// Copies the editor's settings and sorts the range stops ascending by startValue, because
        /// FindMaxLessThanEqualToActualValue is a binary search over that order. InitializeParams
        /// runs InitializeComponent, so it must come before RefreshDisplay, which writes to
        /// ValueLabel.
        /// </summary>
        public ParameterControl(ParameterEditorWindow editor)
        {
            subwindowNameStr = editor.GetLabel();
            variableNameStr = editor.GetParameterName();
            _desiredUnitStr = editor.GetUnitSymbol();
            displayFormatStr = DecimalFormatter.bbfh(editor.GetDecimals());
            minValue = editor.GetMinValue();
            maxValue = editor.GetMaxValue();
            _rangeDefinitions = editor.rangeEditor.Stops.OrderBy(r => r.startValue).ToList();
            _valueDefinitions = editor.valueEditor.Entries;
            InitializeParams();
            MainWindow2.GetInstance().RefreshLoggingChannels();
            RefreshDisplay();
        }

        public ParameterControl(string serializedSubwindowJson)
        {
            // PopulateWithWizardPresetData may overwrite the deserialized fields before they are
            // copied below. So when a matching predefined config exists for the current layout,
            // tab and variable, its values replace the ones stored in the JSON.
            ParameterData obj = JsonSerializer.Deserialize<ParameterData>(serializedSubwindowJson, JsonOptions.bbah);
            PopulateWithWizardPresetData(obj);
            subwindowNameStr = obj.subwindowName;
            variableNameStr = obj.variableName;
            _desiredUnitStr = obj.desiredUnitStr;
            displayFormatStr = obj.displayFormat;
            minValue = obj.minValue;
            maxValue = obj.maxValue;
            _rangeDefinitions = obj.rangeDefinitions.OrderBy(r => r.startValue).ToList();
            _valueDefinitions = obj.valueDefinitions;
            InitializeParams();
            RefreshDisplay();
        }

        public double DefaultWidth() => 40.0;

        public double DefaultHeight() => 50.0;

        public string GetWindowLabel() => subwindowNameStr;

        public void WindowLabel(string value)
        {
        }

        public bool IsTabVerb() => _isTabVerb;

        /// <summary>
        /// Changes nothing and returns if there is no layout, its zhn() is null, its blkp() is
        /// Dynamic, the blueprint is null, or no preset matches the blkp(), tab name and
        /// variableName. Otherwise the preset's label, unit, decimals, limits and both definition
        /// lists overwrite the blueprint.
        /// </summary>
        private void PopulateWithWizardPresetData(ParameterData serializedSubwindow_blueprint)
        {
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().zhn() == null || MainWindow2.GetLayout().blkp() == LayoutGroupKind.Dynamic)
            {
                return;
            }
            if (serializedSubwindow_blueprint == null)
            {
                return;
            }
            //get preset
            LayoutParameterConfig2 config = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<LayoutParameterConfig2>(MainWindow2.GetLayout().blkp(), MainWindow2.GetLayout().zhn().Name, serializedSubwindow_blueprint.variableName);
            if (config == null)
            {
                return;
            }
            //populate preset
            serializedSubwindow_blueprint.subwindowName = config.Label;
            serializedSubwindow_blueprint.desiredUnitStr = config.UnitSymbol;
            serializedSubwindow_blueprint.displayFormat = DecimalFormatter.bbfh(config.Decimals).ToString();
            serializedSubwindow_blueprint.minValue = config.MinValue;
            serializedSubwindow_blueprint.maxValue = config.MaxValue;
            serializedSubwindow_blueprint.rangeDefinitions = config.RangeDefinitions;
            serializedSubwindow_blueprint.valueDefinitions = config.ValueDefinitions;
        }

        /// <summary>
        /// _isParameterOK decides whether an override row is looked up. InitializeComponent is
        /// called here rather than in the constructors so that TitleText exists before it is set.
        /// </summary>
        private void InitializeParams()
        {
            _isParameterOK = MainWindow2.GetWorkspace().bmmh(variableNameStr);
            _overrideRow = _isParameterOK ? null : MainWindow2.GetTune().blrf(variableNameStr);
            InitializeComponent();
            _actualUnit = MainWindow2.GetWorkspace().bmmi(variableNameStr);
            _desiredUnit = UnitConverter.abpj(_desiredUnitStr, true);
            string unitText = _desiredUnitStr;
            if (_overrideRow != null)
            {
                // The override row is cast to MeasurementDetail, so any other row type makes this
                // throw out of the constructor. For TAB_VERB rows the unit is dropped from the
                // title.
                _isTabVerb = ((MeasurementDetail)_overrideRow).biqo.biuf == InterpolationMode.TAB_VERB;
                if (_isTabVerb)
                {
                    unitText = string.Empty;
                }
            }
            // For example, label "Speed" with unit "km/h" gives "Speed (km/h)". A blank unit, or a
            // TAB_VERB row, gives just "Speed".
            TitleText.Text = string.IsNullOrWhiteSpace(unitText) ? subwindowNameStr : subwindowNameStr + " (" + unitText + ")";
            TitleText.ToolTip = MainWindow2.GetWorkspace().aizc(variableNameStr);
        }

        public void RefreshDisplay()
        {
            UpdateValue(_lastVarLiveTokenText);
        }

        /// <summary>
        /// Numeric mode parses the text, formats it with displayFormatStr and colors it with the
        /// stop whose startValue is the largest one not above the value. A value below every stop
        /// keeps the theme brush. Blank text in numeric mode shows an empty label. Any exception,
        /// such as unparsable text, shows the raw text in the theme brush.
        /// </summary>
        private void UpdateValue(string numericstr)
        {
            string fancystr = string.Empty;
            SolidColorBrush brush = null;
            try
            {
                brush = ThemeBrushes.ControlBrush;
                if (!_isTabVerb && !string.IsNullOrWhiteSpace(numericstr))
                {
                    double numericvalue = Convert.ToDouble(numericstr);
                    fancystr = numericvalue.ToString(displayFormatStr);
                    if (_rangeDefinitions.Any())
                    {
                        // With stops starting at 0, 50 and 80, a value of 65 returns index 1, so
                        // the color of the stop at 50 is used; a value of -5 returns -1 and the
                        // brush is left unchanged.
                        int num = FindMaxLessThanEqualToActualValue(_rangeDefinitions.Select((RangeDefinition r) => r.startValue).ToArray(), Convert.ToDouble(numericstr));
                        if (num != -1)
                        {
                            brush = new SolidColorBrush(_rangeDefinitions[num].color);
                        }
                    }
                }
                else if (_isTabVerb)
                {
                    fancystr = numericstr;
                    if (_valueDefinitions != null && _valueDefinitions.Any())
                    {
                        // Matching is exact and case-sensitive string equality against EnumValue.
                        // The first matching entry wins.
                        int num2 = Array.IndexOf(_valueDefinitions.Select((ColorItem x) => x.EnumValue).ToArray(), numericstr);
                        if (num2 != -1)
                        {
                            brush = new SolidColorBrush(_valueDefinitions[num2].Color);
                        }
                    }
                }
                _lastVarLiveTokenText = fancystr;
                ValueLabel.Content = fancystr;
                ValueLabel.Foreground = brush;
            }
            catch
            {
                _lastVarLiveTokenText = numericstr;
                ValueLabel.Content = numericstr;
                ValueLabel.Foreground = ThemeBrushes.ControlBrush;
            }
        }

        /// <summary>
        /// Binary search over an ascending array. An exact hit returns its index at once. Otherwise
        /// the loop ends with num2 at the last element below actual. Trace for [0, 50, 80] and 65:
        /// the midpoint 50 &lt; 65 moves num to 2, then 80 &gt; 65 moves num2 to 1, so 1 is
        /// returned. When actual is below every element or the array is empty, num2 ends at -1 and
        /// -1 is returned.
        /// </summary>
        private int FindMaxLessThanEqualToActualValue(double[] arr, double actual)
        {
            int num = 0;
            int num2 = arr.Length - 1;
            while (num <= num2)
            {
                int num3 = (num + num2) / 2;
                if (arr[num3] == actual)
                {
                    return num3;
                }
                if (arr[num3] < actual)
                {
                    num = num3 + 1;
                }
                else
                {
                    num2 = num3 - 1;
                }
            }
            if (num2 == -1)
            {
                return -1;
            }
            return Math.Max(0, num2);
        }

        /// <summary>
        /// The position percentages are ignored. The width is raised to at least 50 and the height
        /// to at least 40, so a request of 30 by 20 becomes 50 by 40.
        /// </summary>
        public void ApplySize(double xPercentage, double yPercentage, double widthIn, double heightIn)
        {
            try
            {
                if (widthIn < 50.0)
                {
                    widthIn = 50.0;
                }

                if (heightIn < 40.0)
                {
                    heightIn = 40.0;
                }

                base.Width = widthIn;
                base.Height = heightIn;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The value must be a SignalData. When the parameter check passed, bbeg is passed to aizb,
        /// otherwise bbee, together with both units and the format. A failed cast or any exception
        /// from aizb is swallowed, and the label keeps its previous text.
        /// </summary>
        public void UpdateFromValue(object obj)
        {
            try
            {
                string txt;
                SignalData o = (SignalData)obj;
                if (_isParameterOK)
                {
                    txt = MainWindow2.GetWorkspace().aizb(variableNameStr, o.bbeg, _isParameterOK, _actualUnit, _desiredUnit, displayFormatStr);
                }
                else
                {
                    txt = MainWindow2.GetWorkspace().aizb(variableNameStr, o.bbee, _isParameterOK, _actualUnit, _desiredUnit, displayFormatStr);
                }
                UpdateValue(txt);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the same properties that the JSON constructor reads back, using the same
        /// JsonOptions.bbah.
        /// </summary>
        public string SerializeState()
        {
            ParameterData data = new ParameterData();
            data.subwindowName = subwindowNameStr;
            data.variableName = variableNameStr;
            data.desiredUnitStr = _desiredUnitStr;
            data.displayFormat = displayFormatStr;
            data.minValue = minValue;
            data.maxValue = maxValue;
            data.rangeDefinitions = _rangeDefinitions;
            data.valueDefinitions = _valueDefinitions;
            return JsonSerializer.Serialize(data, JsonOptions.bbah);
        }

        public string[] SubscribedLiveObjectLabels()
        {
            // The control subscribes to exactly one live object, named by variableNameStr.
            return new string[1] { variableNameStr };
        }

        public string[] PersistedSubscribedLiveObjectLabels()
        {
            // Returns null rather than an empty array, so callers of GetLabelKeys must handle
            // null.
            return null;
        }

        private void RootGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            UiHelper.bjzh((Control)UiHelper.bjzg(this));
        }

        #region IChartHost
        public double GetMinimumHeight() => DefaultHeight();
        public double GetMinimumWidth() => DefaultWidth();
        public string GetTitle() => GetWindowLabel();
        public void SetTitle(string title) => WindowLabel(title);
        public void SetBounds(double left, double top, double width, double height) => ApplySize(left, top, width, height);
        public void SetChildValue(object value) => UpdateFromValue(value);
        public string Serialize() => SerializeState();
        public string[] GetChildUnitNames() => SubscribedLiveObjectLabels();
        public string[] GetLabelKeys() => PersistedSubscribedLiveObjectLabels();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        /// <summary>
        /// The pointer args are cast explicitly to MathHelper.AdjustAction before OnSpinStep sees
        /// them.
        /// </summary>
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnSpinStep((MathHelper.AdjustAction)args, value);
        public void Detach() => ClearDataContext();
        public void SetSelectedIndex(int index) => SetIndex(index);
        public void SetSelected(bool selected) => SetEnabled(selected);
        public HitTester.LayoutMode GetViewMode() => GetLayoutMode();
        public void Reload(string first, string second) => ApplyUnit(first, second);
        #endregion

        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.LiveVar;
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Has no effect on TAB_VERB rows, which have no decimals. Increase or Decrease moves the
        /// decimal count read from displayFormatStr by one, rebuilds the format and saves the
        /// preset without unit conversion. Any other action changes nothing but still reaches the
        /// jix call.
        /// </summary>
        public void OnSpinStep(MathHelper.AdjustAction action, double step)
        {
            if (_isTabVerb)
            {
                return;
            }
            int decimals = DecimalFormatter.bnsk(displayFormatStr);
            if (action == MathHelper.AdjustAction.Increase)
            {
                decimals = decimals + 1;
                displayFormatStr = DecimalFormatter.bbfh(decimals);
                SavePredefinedConfig(false, null, null);
            }
            else if (action == MathHelper.AdjustAction.Decrease)
            {
                decimals = decimals - 1;
                displayFormatStr = DecimalFormatter.bbfh(decimals);
                SavePredefinedConfig(false, null, null);
            }
            MainWindow2.GetLayout().zhn().jix(variableNameStr);
        }

        /// <summary>
        /// Does nothing for a Dynamic layout. A blank layoutGroupType or tabName falls back to the
        /// current layout's blkp() and zhn().Name. A non-blank layoutGroupType goes to Enum.Parse,
        /// which throws if it is not a LayoutGroupKind name. The entry is then added or replaced,
        /// and the config file is written.
        /// </summary>
        private void SavePredefinedConfig(bool convertUnit, string layoutGroupType, string tabName)
        {
            if (MainWindow2.GetLayout().blkp() == LayoutGroupKind.Dynamic)
            {
                return;
            }
            string unitSymbol = _desiredUnitStr;
            if (convertUnit)
            {
                // With convertUnit set, the stored symbol is rebuilt through abpj using the user's
                // default unit type instead of _desiredUnitStr as-is.
                unitSymbol = UnitConverter.abpj(_desiredUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType).__n1ebdec4178d269971a41c35e();
            }
            LayoutParameterConfig2 config = new LayoutParameterConfig2
            {
                LayoutGroupType = string.IsNullOrWhiteSpace(layoutGroupType) ? MainWindow2.GetLayout().blkp() : Enum.Parse<LayoutGroupKind>(layoutGroupType),
                TabName = string.IsNullOrWhiteSpace(tabName) ? MainWindow2.GetLayout().zhn().Name : tabName,
                ParameterName = variableNameStr,
                UnitSymbol = unitSymbol,
                Decimals = DecimalFormatter.bnsk(displayFormatStr),
                Label = subwindowNameStr,
                MinValue = minValue,
                MaxValue = maxValue,
                RangeDefinitions = _rangeDefinitions,
                ValueDefinitions = _valueDefinitions
            };
            MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(config, false);
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        public void ClearDataContext()
        {
            // Clearing the DataContext drops any binding source this control held.
            DataContext = null;
        }

        public void SetIndex(int counterval)
        {
        }

        public void SetEnabled(bool idk)
        {
        }

        /// <summary>
        /// This control always reports the Predefined mode.
        /// </summary>
        public HitTester.LayoutMode GetLayoutMode()
        {
            return HitTester.LayoutMode.Predefined;
        }

        /// <summary>
        /// Both the unit definition and its symbol are replaced before saving, so the saved config
        /// carries the new symbol. RefreshDisplay only reformats the last shown text. A value in
        /// the new unit shows up only after the next UpdateFromValue, which passes _desiredUnit to
        /// aizb.
        /// </summary>
        public void ApplyUnit(string layoutGroupType, string tabName)
        {
            UnitDefinition unit = UnitConverter.abpj(_desiredUnitStr, false, MainWindow2.GetUserPreferences().DefaultUnitType);
            _desiredUnit = unit;
            _desiredUnitStr = unit.__n1ebdec4178d269971a41c35e();
            SavePredefinedConfig(true, layoutGroupType, tabName);
            RefreshDisplay();
        }

        /// <summary>
        /// The JSON shape written by SerializeState and read by the string constructor; the
        /// property names are the JSON keys under JsonOptions.bbah.
        /// </summary>
        public sealed class ParameterData
        {
            public string subwindowName { get; set; }

            public string variableName { get; set; }

            public string desiredUnitStr { get; set; }

            public string displayFormat { get; set; }

            public double minValue { get; set; }

            public double maxValue { get; set; }

            public List<RangeDefinition> rangeDefinitions { get; set; }

            public List<ColorItem> valueDefinitions { get; set; }
        }
    }

    /// <summary>
    /// Computes a spacing value from a width and a height.
    /// </summary>
    public partial class TickSpacingConverter : IMultiValueConverter
    {
        /// <summary>The conversion runs one way only.</summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => null;

        /// <summary>
        /// Returns 12 when the first value is not a double, the second is not a double, either is
        /// zero, or anything throws, for example when fewer than two values arrive. Otherwise it
        /// returns half of the smaller of height/10 and width/2. Width 100 and height 300 give
        /// min(30, 50) * 0.5 = 15. Width 20 and height 300 give min(30, 10) * 0.5 = 5.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                object obj = values[0];
                double width;
                if (obj is double)
                {
                    width = (double)obj;
                    object obj2 = values[1];
                    object obj3;
                    if (!(obj2 is double))
                    {
                        obj3 = 12.0;
                    }
                    else
                    {
                        double height = (double)obj2;
                        if (width == 0.0 || height == 0.0)
                        {
                            obj3 = 12.0;
                        }
                        else
                        {
                            obj3 = Math.Min(height / 10.0, width / 2.0) * 0.5;
                        }
                    }

                    return obj3;
                }
            }
            catch (Exception)
            {

            }

            return 12.0;
        }
    }
}
