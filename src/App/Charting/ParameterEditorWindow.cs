/*
 * Edits the settings of one chart element (a gauge, a numeric display or a label) bound to a
 * single measured parameter or workspace channel. The editing constructor fills the controls from
 * the element's JSON settings; the other constructor starts from a kind and an optional parameter
 * name. Choosing a parameter fills the unit list, label, decimals and limits, and decides whether
 * the parameter uses a verbal table, which switches between the range editor and the value editor.
 * TryReadInputs copies the control text into the private fields, and BuildConfig hands the window
 * itself to the chart control, which reads those fields back through the getters. Apply shows a
 * preview, OK saves and closes, and every way of closing ends the preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting
{
    public sealed partial class ParameterEditorWindow : Window
    {
        private string label;
        /// <summary>
        /// Set from the constructor argument, but TryReadInputs overwrites it from the kind combo
        /// box, so the combo box decides the kind that gets built and saved.
        /// </summary>
        private LayoutKind kind;
        private string parameterName;
        private string unitSymbol;
        private int decimals;
        private double minValue;
        private double maxValue;
        private int divisionCount;
        private double divisionFactor;
        /// <summary>
        /// Not typed by the user; TryReadInputs derives it from the arc sweep so the arc sits
        /// centred.
        /// </summary>
        private int arcStart;
        private int arcSweep;
        /// <summary>
        /// Set to true only by OK and to false by Cancel or Escape, so a caller can tell after the
        /// window closes whether the values were accepted.
        /// </summary>
        private bool confirmed;
        /// <summary>
        /// True when the selected measurement converts through a verbal table; it chooses the value
        /// editor instead of the range editor and skips numeric parsing in TryReadInputs.
        /// </summary>
        private bool isVerbalTable;

        public ParameterEditorWindow(IChartHost parameter)
        {
            this.InitializeComponent();
            this.okButton.Content = Localizer.GetString(2071407042);
            // ApplyKind runs while isVerbalTable still has its default false, so it shows the
            // range editor first; OnParametersSelected then sets the flag, and the visibility
            // block below applies the final choice.
            this.ApplyKind(parameter.GetKind());
            this.OnParametersSelected(((IEnumerable<string>) parameter.GetParameterNames()).ToList<string>());
            // Assigned after OnParametersSelected so the element's saved label replaces the
            // display name that parameter selection writes into the same box.
            this.labelTextBox.Text = parameter.GetLabel();
            if (this.isVerbalTable)
            {
                this.rangeEditor.Visibility = Visibility.Hidden;
                this.valueEditor.Visibility = Visibility.Visible;
            }
            else
            {
                this.rangeEditor.Visibility = Visibility.Visible;
                this.valueEditor.Visibility = Visibility.Hidden;
            }
            // GetKind returns the kind that ApplyKind stored from the element, so the settings
            // JSON is deserialized into the settings type of that element's control.
            switch (this.GetKind())
            {
                case LayoutKind.Gauge:
                    GaugeControl.GaugeSettings gaugeSettings = JsonSerializer.Deserialize<GaugeControl.GaugeSettings>(parameter.GetSettingsJson(), JsonOptions.Options);
                    this.unitComboBox.SelectedItem = gaugeSettings.desiredUnitStr;
                    // The settings store a display format, not a count, so the decimal count is
                    // derived from that format.
                    this.decimalsTextBox.Text = DecimalFormatter.GetDecimals(gaugeSettings.displayFormat).ToString();
                    this.minValueTextBox.Text = gaugeSettings.minValue.ToString();
                    this.maxValueTextBox.Text = gaugeSettings.maxValue.ToString();
                    this.rangeEditor.SetStops(gaugeSettings.rangeDefinitions);
                    this.divisionCountTextBox.Text = gaugeSettings.gaugeDivisionCount.ToString();
                    this.divisionFactorTextBox.Text = gaugeSettings.gaugeDivisionFactor.ToString();
                    // Only the span is loaded; the start angle is not shown because TryReadInputs
                    // recomputes it from the span.
                    this.arcSpanTextBox.Text = gaugeSettings.gaugeSpanAngle.ToString();
                    break;
                case LayoutKind.Numeric:
                    GaugeControl2.GaugeSettings numericSettings = JsonSerializer.Deserialize<GaugeControl2.GaugeSettings>(parameter.GetSettingsJson(), JsonOptions.Options);
                    this.unitComboBox.SelectedItem = numericSettings.desiredUnitStr;
                    this.decimalsTextBox.Text = DecimalFormatter.GetDecimals(numericSettings.displayFormat).ToString();
                    this.minValueTextBox.Text = numericSettings.minValue.ToString();
                    this.maxValueTextBox.Text = numericSettings.maxValue.ToString();
                    this.rangeEditor.SetStops(numericSettings.rangeDefinitions);
                    break;
                case LayoutKind.Label:
                    ParameterControl.ParameterData labelSettings = JsonSerializer.Deserialize<ParameterControl.ParameterData>(parameter.GetSettingsJson(), JsonOptions.Options);
                    this.unitComboBox.SelectedItem = labelSettings.desiredUnitStr;
                    this.decimalsTextBox.Text = DecimalFormatter.GetDecimals(labelSettings.displayFormat).ToString();
                    this.minValueTextBox.Text = labelSettings.minValue.ToString();
                    this.maxValueTextBox.Text = labelSettings.maxValue.ToString();
                    // A label on a verbal-table parameter keeps named value entries instead of
                    // colour stops, so only one of the two editors is filled.
                    if (this.isVerbalTable)
                    {
                        this.valueEditor.SetItems(labelSettings.valueDefinitions);
                        break;
                    }
                    this.rangeEditor.SetStops(labelSettings.rangeDefinitions);
                    break;
            }
            // Runs last so the locks override anything enabled while the controls were filled.
            this.DisableForPredefinedLayout();
        }

        public ParameterEditorWindow(LayoutKind number, string parameterName = null)
        {
            this.InitializeComponent();
            this.okButton.Content = Localizer.GetString(2071407089);
            // Without a name the parameter stays unset, and TryReadInputs fails until one is
            // picked through the select button.
            if (!string.IsNullOrEmpty(parameterName))
                this.OnParametersSelected(new List<string>()
        {
          parameterName
        });
            // Unlike the editing constructor, the parameter is selected before ApplyKind, so
            // isVerbalTable is already known when ApplyKind chooses which editor to show.
            this.ApplyKind(number);
            this.DisableForPredefinedLayout();
        }

        public string GetLabel() => this.label;

        public void SetLabel(string value) => this.label = value;

        public LayoutKind GetKind() => this.kind;

        public void SetKind(LayoutKind value) => this.kind = value;

        public string GetParameterName() => this.parameterName;

        public void SetParameterName(string value) => this.parameterName = value;

        public string GetUnitSymbol() => this.unitSymbol;

        public void SetUnitSymbol(string value) => this.unitSymbol = value;

        public int GetDecimals() => this.decimals;

        public void SetDecimals(int value) => this.decimals = value;

        public double GetMinValue() => this.minValue;

        public void SetMinValue(double value) => this.minValue = value;

        public double GetMaxValue() => this.maxValue;

        public void SetMaxValue(double value) => this.maxValue = value;

        public int GetDivisionCount() => this.divisionCount;

        public void SetDivisionCount(int value) => this.divisionCount = value;

        public double GetDivisionFactor() => this.divisionFactor;

        public void SetDivisionFactor(double value) => this.divisionFactor = value;

        public int GetArcStart() => this.arcStart;

        public void SetArcStart(int value) => this.arcStart = value;

        public int GetArcSweep() => this.arcSweep;

        public void SetArcSweep(int value) => this.arcSweep = value;

        public bool IsConfirmed() => this.confirmed;

        public void SetConfirmed(bool value) => this.confirmed = value;

        /// <summary>
        /// Passes the box and the change to DecimalFormatter, which handles the text check for
        /// integer fields; the next handler does the same for decimal fields.
        /// </summary>
        private void OnIntegerTextChanged(object sender, TextChangedEventArgs e) => DecimalFormatter.ValidateIntegerText((TextBox)sender, e);

        private void OnDecimalTextChanged(object sender, TextChangedEventArgs e) => DecimalFormatter.ValidateDecimalText((TextBox)sender, e);

        /// <summary>
        /// Stores the kind, mirrors it into the combo box, and caps whichever editor is visible at
        /// four entries; a kind outside the three cases leaves the combo box index unchanged.
        /// </summary>
        private void ApplyKind(LayoutKind number)
        {
            this.SetKind(number);
            switch (number)
            {
                case LayoutKind.Gauge:
                    this.kindComboBox.SelectedIndex = 0;
                    break;
                case LayoutKind.Numeric:
                    this.kindComboBox.SelectedIndex = 1;
                    break;
                case LayoutKind.Label:
                    this.kindComboBox.SelectedIndex = 2;
                    break;
            }
            if (this.isVerbalTable)
            {
                this.rangeEditor.Visibility = Visibility.Hidden;
                this.valueEditor.Visibility = Visibility.Visible;
                this.valueEditor.SetMaxItems(4);
            }
            else
            {
                this.rangeEditor.Visibility = Visibility.Visible;
                this.rangeEditor.SetMaxStops(4);
                this.valueEditor.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// On a predefined tab, preview, parameter change and kind change are locked, but OK stays
        /// enabled, so the other values can still be edited and saved through SavePredefinedConfig.
        /// </summary>
        private void DisableForPredefinedLayout()
        {
            if (!MainWindow2.GetLayout().GetActiveTab().IsLayoutPredefined)
                return;
            this.applyButton.IsEnabled = false;
            this.selectParameterButton.IsEnabled = false;
            this.kindComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Accepts only a selection of exactly one name; an empty list or several names leave the
        /// previous parameter and fields untouched.
        /// </summary>
        private void OnParametersSelected(List<string> parameterNames)
        {
            if (parameterNames.Count != 1)
                return;
            // The name is stored before the lookups, so a name that is neither a measurement nor a
            // channel is still kept while the fields and isVerbalTable keep their earlier values.
            this.SetParameterName(parameterNames[0]);
            MeasurementInfo measurement = MainWindow2.GetTune().FindMeasurement(this.GetParameterName());
            UnitDefinition desiredUnitType;
            if (measurement != null)
            {
                // A measurement provides its own unit, display name, decimals and limits, and its
                // conversion type decides whether it is a verbal table.
                desiredUnitType = UnitConverter.ParseUnit(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
                List<string> strings = UnitConverter.GetCompatibleUnits(desiredUnitType);
                this.isVerbalTable = measurement.Conversion.Type == InterpolationMode.TAB_VERB;
                this.unitComboBox.ItemsSource = strings;
                this.unitComboBox.SelectedItem = desiredUnitType.GetSymbol();
                this.labelTextBox.Text = measurement.DisplayName;
                this.selectParameterButton.Content = measurement.DisplayName;
                this.decimalsTextBox.Text = measurement.GetDecimals().ToString();
                this.minValueTextBox.Text = measurement.MinValue.ToString();
                this.maxValueTextBox.Text = measurement.MaxValue.ToString();
            }
            else if (MainWindow2.GetWorkspace().ContainsChannel(this.GetParameterName()))
            {
                // A workspace channel has no stored decimals or limits, so the limits default to 0
                // and 100 and it is never treated as a verbal table.
                desiredUnitType = UnitConverter.ParseUnit(MainWindow2.GetWorkspace().GetChannelUnit(this.GetParameterName()), MainWindow2.GetUserPreferences().DefaultUnitType);
                string displayName = MainWindow2.GetWorkspace().GetChannelDisplayName(this.GetParameterName());
                List<string> strings = UnitConverter.GetCompatibleUnits(desiredUnitType);
                this.unitComboBox.ItemsSource = strings;
                this.unitComboBox.SelectedItem = desiredUnitType.GetSymbol();
                this.labelTextBox.Text = displayName;
                this.selectParameterButton.Content = displayName;
                this.decimalsTextBox.Text = Localizer.GetString(2071179138);
                this.minValueTextBox.Text = "0";
                this.maxValueTextBox.Text = "100";
                this.isVerbalTable = false;
            }
            // Runs on both lookup paths and also when neither matched, so the controls' enabled
            // state always follows the current isVerbalTable.
            this.UpdateValueEditors();
        }

        /// <summary>
        /// For a verbal table the unit, decimals and limits are disabled because the shown values
        /// come from the table's entries, which are handed to the value editor as the names to
        /// choose from.
        /// </summary>
        private void UpdateValueEditors()
        {
            if (this.isVerbalTable)
            {
                this.unitComboBox.IsEnabled = false;
                this.decimalsTextBox.IsEnabled = false;
                this.minValueTextBox.IsEnabled = false;
                this.maxValueTextBox.IsEnabled = false;
                // Looks up the measurement again by name and reads its conversion table as a
                // SortedFloatTable; the entries' values are the texts offered in the value editor.
                List<string> list = ((IEnumerable<string>) ((SortedFloatTable) MainWindow2.GetTune().FindMeasurement(this.GetParameterName()).Conversion.Table).Entries.Values).ToList<string>();
                this.rangeEditor.Visibility = Visibility.Hidden;
                this.valueEditor.ApplySelectedNames(list);
                this.valueEditor.SetMaxItems(4);
                this.valueEditor.Visibility = Visibility.Visible;
            }
            else
            {
                this.unitComboBox.IsEnabled = true;
                this.decimalsTextBox.IsEnabled = true;
                this.minValueTextBox.IsEnabled = true;
                this.maxValueTextBox.IsEnabled = true;
                this.rangeEditor.SetMaxStops(4);
                this.rangeEditor.Visibility = Visibility.Visible;
                this.valueEditor.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Converts the typed limits only when one unit replaces another; a first selection has no
        /// removed item and a cleared selection has no added item, so both leave the text as it is.
        /// </summary>
        private void OnUnitSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count != 1 || e.RemovedItems.Count != 1)
                return;
            UnitDefinition fromUnit = UnitConverter.ParseUnit((string) e.RemovedItems[0], true);
            UnitDefinition toUnit = UnitConverter.ParseUnit((string) e.AddedItems[0], true);
            double result;
            // Each limit is converted on its own; a box whose text does not parse is left
            // unchanged while the other is still converted.
            if (double.TryParse(this.minValueTextBox.Text, out result))
                this.minValueTextBox.Text = UnitConverter.Convert(result, fromUnit, toUnit).ToString();
            if (double.TryParse(this.maxValueTextBox.Text, out result))
                this.maxValueTextBox.Text = UnitConverter.Convert(result, fromUnit, toUnit).ToString();
        }

        /// <summary>
        /// TryReadInputs runs first because the new control reads its values from this window's
        /// getters; invalid input or an unknown kind gives null.
        /// </summary>
        public IChartHost BuildConfig()
        {
            return !this.TryReadInputs() ? (IChartHost) null : this.GetKind() switch
            {
                LayoutKind.Gauge => (IChartHost) new GaugeControl(this),
                LayoutKind.Numeric => (IChartHost) new GaugeControl2(this),
                LayoutKind.Label => (IChartHost) new ParameterControl(this),
                _ => (IChartHost) null
            };
        }

        /// <summary>
        /// Returns false at the first field that is missing or does not parse. Values stored before
        /// that point stay in the fields, so a later failure leaves them half updated.
        /// </summary>
        public bool TryReadInputs()
        {
            this.SetLabel(this.labelTextBox.Text);
            // The combo box index, not the constructor argument, gives the kind; an index other
            // than 0, 1 or 2 fails the read.
            switch (this.kindComboBox.SelectedIndex)
            {
                case 0:
                    this.SetKind(LayoutKind.Gauge);
                    break;
                case 1:
                    this.SetKind(LayoutKind.Numeric);
                    break;
                case 2:
                    this.SetKind(LayoutKind.Label);
                    break;
                default:
                    return false;
            }
            if (string.IsNullOrEmpty(this.GetParameterName()))
                return false;
            // With no unit selected, an empty symbol is stored rather than null.
            if (this.unitComboBox.SelectedItem != null)
                this.SetUnitSymbol(this.unitComboBox.SelectedItem.ToString());
            else
                this.SetUnitSymbol(string.Empty);
            // A verbal table skips decimals, limits and stops, so those fields keep whatever
            // values they held before.
            if (this.isVerbalTable)
            {
                this.valueEditor.CaptureEntries();
            }
            else
            {
                int result1;
                double result2;
                // double.TryParse and int.TryParse here use the current culture, as does the
                // ToString that filled these boxes, so the shown text reads back the same way.
                if (!int.TryParse(this.decimalsTextBox.Text, out result1))
                    return false;
                this.SetDecimals(result1);
                if (!double.TryParse(this.minValueTextBox.Text, out result2))
                    return false;
                this.SetMinValue(result2);
                if (!double.TryParse(this.maxValueTextBox.Text, out result2))
                    return false;
                this.SetMaxValue(result2);
                if (this.GetKind() == LayoutKind.Gauge)
                {
                    if (!int.TryParse(this.divisionCountTextBox.Text, out result1))
                        return false;
                    this.SetDivisionCount(result1);
                    if (!double.TryParse(this.divisionFactorTextBox.Text, out result2))
                        return false;
                    this.SetDivisionFactor(result2);
                    if (!int.TryParse(this.arcSpanTextBox.Text, out result1))
                        return false;
                    this.SetArcSweep(result1);
                    // Centres the arc: the gap left from a full circle is split in half with
                    // integer division, so a sweep of 270 gives a start of 45 and a sweep of 235
                    // gives (360 - 235) / 2 = 62.
                    this.SetArcStart((360 - this.GetArcSweep()) / 2);
                }
                // The stops are checked last, after the numeric fields, and a false result from
                // the range editor fails the whole read.
                if (!this.rangeEditor.CollectStops())
                    return false;
            }
            return true;
        }

        private void OnApplyClick(object sender, RoutedEventArgs e)
        {
            // Apply only previews and keeps the window open; on invalid input it beeps instead of
            // showing a message.
            IChartHost parameter = this.BuildConfig();
            if (parameter != null)
                MainWindow2.GetContentView().PreviewChart(parameter);
            else
                System.Media.SystemSounds.Beep.Play();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            if (!this.TryReadInputs())
            {
                // Invalid input keeps the window open so the user can correct the fields.
                MessageBox.Show(Localizer.GetString(2071410637));
            }
            else
            {
                MainWindow2.GetContentView().EndPreview();
                // Marked as confirmed before Close, so code reading IsConfirmed once the window
                // has closed sees true.
                this.SetConfirmed(true);
                this.SavePredefinedConfig();
                this.Close();
            }
        }

        /// <summary>
        /// Stores the accepted values as the predefined setting of the active tab, keyed by layout
        /// group kind and tab name; dynamic groups are skipped. The file is written after the
        /// switch, even for a kind outside the three cases.
        /// </summary>
        private void SavePredefinedConfig()
        {
            if (MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic)
                return;
            switch (this.GetKind())
            {
                case LayoutKind.Gauge:
                    LayoutParameterConfig4 gaugeConfig = new LayoutParameterConfig4();
                    gaugeConfig.LayoutGroupType = MainWindow2.GetLayout().GetGroupKind();
                    gaugeConfig.TabName = MainWindow2.GetLayout().GetActiveTab().Name;
                    gaugeConfig.ParameterName = this.GetParameterName();
                    gaugeConfig.UnitSymbol = this.GetUnitSymbol();
                    gaugeConfig.Decimals = this.GetDecimals();
                    gaugeConfig.Label = this.GetLabel();
                    gaugeConfig.MinValue = this.GetMinValue();
                    gaugeConfig.MaxValue = this.GetMaxValue();
                    gaugeConfig.DivisionCount = this.GetDivisionCount();
                    gaugeConfig.DivisionFactor = this.GetDivisionFactor();
                    gaugeConfig.ArcStart = this.GetArcStart();
                    gaugeConfig.ArcSweep = this.GetArcSweep();
                    // The range stops are passed directly from the editor, as collected by the
                    // last successful TryReadInputs.
                    gaugeConfig.RangeDefinitions = this.rangeEditor.Stops;
                    MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(gaugeConfig, false);
                    break;
                case LayoutKind.Numeric:
                    LayoutParameterConfig2 numericConfig = new LayoutParameterConfig2();
                    numericConfig.LayoutGroupType = MainWindow2.GetLayout().GetGroupKind();
                    numericConfig.TabName = MainWindow2.GetLayout().GetActiveTab().Name;
                    numericConfig.ParameterName = this.GetParameterName();
                    numericConfig.UnitSymbol = this.GetUnitSymbol();
                    numericConfig.Decimals = this.GetDecimals();
                    numericConfig.Label = this.GetLabel();
                    numericConfig.MinValue = this.GetMinValue();
                    numericConfig.MaxValue = this.GetMaxValue();
                    numericConfig.RangeDefinitions = this.rangeEditor.Stops;
                    MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(numericConfig, false);
                    break;
                case LayoutKind.Label:
                    // The global-qualified name resolves the type from the global namespace, not
                    // from App.Charting.
                    global::LayoutParameterConfig2 labelConfig = new global::LayoutParameterConfig2();
                    labelConfig.LayoutGroupType = MainWindow2.GetLayout().GetGroupKind();
                    labelConfig.TabName = MainWindow2.GetLayout().GetActiveTab().Name;
                    labelConfig.ParameterName = this.GetParameterName();
                    labelConfig.UnitSymbol = this.GetUnitSymbol();
                    labelConfig.Decimals = this.GetDecimals();
                    labelConfig.Label = this.GetLabel();
                    labelConfig.MinValue = this.GetMinValue();
                    labelConfig.MaxValue = this.GetMaxValue();
                    labelConfig.RangeDefinitions = this.rangeEditor.Stops;
                    // Only the label config also records the value editor's entries, which are
                    // used when the parameter is a verbal table.
                    labelConfig.ValueDefinitions = this.valueEditor.Entries;
                    MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(labelConfig, false);
                    break;
            }
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        private void OnSelectParameterClick(object sender, RoutedEventArgs e)
        {
            // Gauge and numeric displays are limited to numeric parameters, while a label can show
            // any parameter; the modal dialog passes its selection back to OnParametersSelected.
            if (this.kindComboBox.SelectedIndex == 0 || this.kindComboBox.SelectedIndex == 1)
                new ExpressionDialog(DialogMode.NumericParameter, false, false, new Action<List<string>>(this.OnParametersSelected), Localizer.GetString(2071437709)).ShowDialog();
            else
                new ExpressionDialog(DialogMode.AnyParameter, false, false, new Action<List<string>>(this.OnParametersSelected), Localizer.GetString(2071437709)).ShowDialog();
        }

        /// <summary>
        /// Runs on every close, including after OK, Cancel and Escape, which have already ended the
        /// preview themselves, so EndPreview is called a second time on those paths.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e) => MainWindow2.GetContentView().EndPreview();

        private void OnKindSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler can run before the preview canvas field is assigned, so a null canvas
            // means there is nothing to resize yet.
            if (this.previewCanvas == null)
                return;
            // Only the gauge has a preview canvas; showing it widens the window to 600, and the
            // other two kinds collapse it and use 400.
            if (this.kindComboBox.SelectedIndex == 0)
            {
                this.previewCanvas.Visibility = Visibility.Visible;
                this.Width = 600.0;
            }
            else if (this.kindComboBox.SelectedIndex == 1)
            {
                this.previewCanvas.Visibility = Visibility.Collapsed;
                this.Width = 400.0;
            }
            else
            {
                this.previewCanvas.Visibility = Visibility.Collapsed;
                this.Width = 400.0;
            }
        }

        /// <summary>
        /// Escape acts like Cancel: the preview ends and the window closes unconfirmed.
        /// </summary>
        private void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape)
                return;
            MainWindow2.GetContentView().EndPreview();
            this.SetConfirmed(false);
            this.Close();
        }

        /// <summary>
        /// Cancel ends the preview, leaves the settings unsaved and marks the window as not
        /// confirmed.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            MainWindow2.GetContentView().EndPreview();
            this.SetConfirmed(false);
            this.Close();
        }
    }
}
