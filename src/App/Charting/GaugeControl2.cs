/*
 * Shows one workspace variable as a bar of 30 colored segments with min and max labels, a caption
 * and the current value as text, and also provides an attached property that sorts a ListView when
 * a column header is clicked. A gauge is built either from an editor window or from a JSON
 * configuration. Both constructors fill the fields first and then call Initialize, which
 * normalizes the ranges, resolves the units, creates the segments and draws the labels. Values
 * arrive through UpdateFromSource, are converted and are drawn by ShowValue. ResizeGauge drives
 * ArrangeLayout, which picks a vertical layout when the control is narrower than tall.
 * GetConfiguration writes the settings back to JSON, and ChangeDecimals and ChangeUnit also store
 * them as predefined layout settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.Json;
using System.Windows.Threading;
using System.ComponentModel;

namespace App.Charting
{    
    /// <summary>
    /// Interaktionslogik für GaugeControl2.xaml
    /// </summary>
    public sealed partial class GaugeControl2 : UserControl, IChartHost
    {
        private string subwindowName;

        private int verticalReferenceSize = 300;
        private int horizontalReferenceSize = 300;
        
        
        
        private double labelFontSize = 12;
        private double verticalValueFontSize = 18;
        private double horizontalValueFontSize = 24;
        private double limitFontSize = 12;
        private double minScaleFactor = 0.7;



        private List<GradientPreview> segments;

        private int segmentCount = 30;
        private int segmentGap = 1;

        private bool useRawValue;
        public string VariableName;
        public string DesiredUnit;
        private string displayFormat = "F0";

        public double MinValue;
        public double MaxValue;
        public List<GradientStop2> RangeDefinitions;

        private double currentValue;

        private UnitDefinition sourceUnit;

        private UnitDefinition targetUnit;

		/// <summary>
		/// Takes label, variable, unit, decimals, limits and ranges from the editor window, then
		/// builds the control and asks the main window to refresh its logging channels.
		/// </summary>
		public GaugeControl2(ParameterEditorWindow layoutInfo)
        {
            subwindowName = layoutInfo.GetLabel();
            VariableName = layoutInfo.GetParameterName();
            DesiredUnit = layoutInfo.GetUnitSymbol();
            displayFormat = layoutInfo.GetDecimals().ToFormatString();
            MinValue = layoutInfo.GetMinValue();
            MaxValue = layoutInfo.GetMaxValue();
            RangeDefinitions = layoutInfo.rangeEditor.Stops;

            Initialize();
			MainWindow2.GetInstance().RefreshLoggingChannels();
		}

        /// <summary>
        /// Serialized form of a gauge. GetConfiguration writes these properties and the JSON
        /// constructor reads them, both through JsonOptions.Options, so renaming a property changes
        /// the stored key.
        /// </summary>
        public sealed class GaugeSettings
        {
            public double minValue { get { return this._minValue; } set { _minValue = value; } }
            private double _minValue;
            public double maxValue { get { return this._maxValue; } set { _maxValue = value; } }
            private double _maxValue;            
            public string variableName { get { return this._variableName; } set { _variableName = value; } }
            private string _variableName;
            public string desiredUnitStr { get { return this._desiredUnitStr; } set { _desiredUnitStr = value; } }
            private string _desiredUnitStr;
            public string displayFormat { get { return this._displayFormat; } set { _displayFormat = value; } }
            private string _displayFormat;
            public string subwindowName { get { return this._subwindowName; } set { _subwindowName = value; } }
            private string _subwindowName;
            public List<GradientStop2> rangeDefinitions { get { return this._rangeDefinitions; } set { _rangeDefinitions = value; } }
            private List<GradientStop2> _rangeDefinitions;            
        }

        /// <summary>
        /// ApplyPredefinedConfig runs before the fields are copied, so a stored predefined entry
        /// for this variable replaces the JSON values while the variable name from the JSON is
        /// kept.
        /// </summary>
        public GaugeControl2(string configJson)
        {
            GaugeSettings config = JsonSerializer.Deserialize<GaugeSettings>(configJson, JsonOptions.Options);
            ApplyPredefinedConfig(config);
            subwindowName = config.subwindowName;
            VariableName = config.variableName;
            DesiredUnit = config.desiredUnitStr;
            displayFormat = config.displayFormat;
            MinValue = config.minValue;
            MaxValue = config.maxValue;
            RangeDefinitions = config.rangeDefinitions;

            Initialize();
        }
        /// <summary>
        /// Same minimum as the width clamp in ResizeGauge.
        /// </summary>
        double IChartHost.GetMinWidth()
        {
            return 60;
        }


        /// <summary>
        /// Same minimum as the height clamp in ResizeGauge.
        /// </summary>
        double IChartHost.GetMinHeight()
        {
            return 40;
        }


        public string GetSubwindowName()
        {
            return this.subwindowName;
        }

        /// <summary>
        /// The passed name is ignored; the title changes only through construction or
        /// configuration.
        /// </summary>
        public void SetSubwindowName(
            string _)
        {
        }

        /// <summary>
        /// Overwrites fields of the deserialized settings in place. It does nothing when there is
        /// no layout or active tab, when the group is Dynamic, when config is null, or when no
        /// predefined entry exists for this tab and variable.
        /// </summary>
        private void ApplyPredefinedConfig(GaugeSettings config)
        {
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetActiveTab() == null || MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic)
            {
                return;
            }
            if (config == null)
            {
                return;
            }

            LayoutParameterConfig2 layoutParameterConfig = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<LayoutParameterConfig2>(MainWindow2.GetLayout().GetGroupKind(), MainWindow2.GetLayout().GetActiveTab().Name, config.variableName);
            if (layoutParameterConfig == null)
            {
                return;
            }

            config.subwindowName = layoutParameterConfig.Label;
            config.desiredUnitStr = layoutParameterConfig.UnitSymbol;
            config.displayFormat = layoutParameterConfig.Decimals.ToFormatString().ToString();
            config.minValue = layoutParameterConfig.MinValue;
            config.maxValue = layoutParameterConfig.MaxValue;
            config.rangeDefinitions = layoutParameterConfig.RangeDefinitions;
        }

        /// <summary>
        /// The raw-value flag is read before InitializeComponent. InitializeComponent must run
        /// before ValueLabel, RootCanvas and the other named elements are used.
        /// </summary>
        private void Initialize()
        {
            useRawValue = MainWindow2.GetWorkspace().IsRawValueVariable(VariableName);

            InitializeComponent();

			// Clips or adjusts the color stops to the Min to Max range before ShowValue looks up
			// colors in them.
			RangeDefinitions = GradientStop2.NormalizeRanges(RangeDefinitions, MinValue, MaxValue);
			sourceUnit = MainWindow2.GetWorkspace().GetSourceUnit(VariableName);
			targetUnit = UnitConverter.GetUnit(DesiredUnit, true);

			ValueLabel.ToolTip = MainWindow2.GetWorkspace().GetDescription(VariableName);

            //fill segments
            segments = new List<GradientPreview>();            

            for (int i = 0; i < segmentCount; i++)
            {
                GradientPreview segment = new GradientPreview();
                segments.Add(segment);
                RootCanvas.Children.Add(segment);
                // Z-index -1 draws the segments behind the labels and the value text on the same
                // canvas.
                Canvas.SetZIndex(segment, -1);
            }
            // Also draws the stored value, which is 0 on a new control and is clamped into Min to
            // Max by ShowValue.
            RefreshLabels();
        }

        /// <summary>
        /// Label widths limit the segment size in both layouts, so a change in the max label's size
        /// triggers a full re-layout at the current size.
        /// </summary>
        private void MaxLabel_SizeChanged(object _, SizeChangedEventArgs __)
        {
            ResizeGauge(0d, 0d, this.Width, this.Height);
        }

        public void RefreshLabels()
        {            
            // With a unit the caption becomes label, space, unit and a trailing space; with a
            // blank unit it is the label alone.
            ValueLabel.Content = string.IsNullOrWhiteSpace(DesiredUnit) ? this.subwindowName : (this.subwindowName + " " + DesiredUnit + " ");
            MinLabel.Content = string.Format(MinValue.ToString(displayFormat));
            MaxLabel.Content = string.Format(MaxValue.ToString(displayFormat));
            ShowValue(currentValue);
        }

        /// <summary>
        /// Clamps the value into Min to Max, picks the color of the range that contains it, fills
        /// the matching share of segments and updates the value text. NaN and infinity are dropped
        /// before currentValue changes, so the last valid value stays on screen.
        /// </summary>
        private void ShowValue(double value)
        {
            if (double.IsInfinity(value) || double.IsNaN(value))
            {
                return;
            }
            if (value > this.MaxValue)
            {
                value = this.MaxValue;
            }
            if (value < this.MinValue)
            {
                value = this.MinValue;
            }
            currentValue = value;

            // Finds the last stop whose startValue is not above the value, with stops in ascending
            // order. Stops 0, 50, 80 and value 60 stop at index 2 and step back to 1. Value 90
            // runs off the end, giving 3, then 2. A value below the first stop gives -1, which is
            // raised to 0.
            int idx;
            for (idx = 0; idx < this.RangeDefinitions.Count; idx++)
            {
                if (this.RangeDefinitions[idx].startValue > value)
                {
                    idx--;
                    break;
                }
            }
            if (idx == this.RangeDefinitions.Count)
            {
                idx--;
            }
            if (idx < 0)
            {
                idx = 0;
            }

            Color rangeColor = this.RangeDefinitions[idx].color;

            // Color is a struct, so changing A alters only these local copies and not the theme
            // brush. Unfilled segments get a gradient from half-transparent to fully transparent
            // selection color.
            Color installedColor = ThemeBrushes.GetSelectionBrush().Color;

            installedColor.A = 128;

            Color uninstalledColor = ThemeBrushes.GetSelectionBrush().Color;
            uninstalledColor.A = 0;

            // Number of filled segments, as a fraction. With Min 0, Max 100 and value 60 it is 0.6
            // * 30 = 18, so segments 0 to 17 take the range color. Min fills none and Max fills
            // all 30.
            double currentXValue = (value - this.MinValue) / (this.MaxValue - this.MinValue) * this.segmentCount;            
            for (int i = 0; i < this.segmentCount; i++)
            {
                if (currentXValue > i)
                {
                    this.segments[i].SetGradientColor(rangeColor);
                }
                else
                {
                    this.segments[i].SetGradientColors(installedColor, uninstalledColor);
                }
            }
            this.CurrentText.Text = string.Format(value.ToString(this.displayFormat));
            // The same orientation test as ArrangeLayout. Only the horizontal layout re-centers
            // the text here, because its width depends on the digits just written.
            if (this.Width < this.Height)
			{
				CurrentText.Foreground = new SolidColorBrush(this.RangeDefinitions[idx].color);
			}
            else
            {
                Color foregrdounClolor = this.RangeDefinitions[idx].color.WithOpacity(0.4);
                CurrentText.Foreground = new SolidColorBrush(foregrdounClolor);

                // Equals Width/2 - text width/2, which centers the text. Width 200 and text width
                // 40 give a right offset of 80.
                double right = this.Width - (this.Width / 2 + CurrentText.ActualWidth / 2);
				// In the horizontal layout a segment's Width holds the bar thickness, so this
				// places the text over the bar, below the caption.
				Canvas.SetBottom(CurrentText, this.Height - ValueLabel.ActualHeight - segments[0].Width);
				Canvas.SetRight(CurrentText, right);
			}
        }


        /// <summary>
        /// The raw-value flag chooses which of the two SignalData fields is converted from the
        /// source unit to the target unit. A null result, an input that is not SignalData, or an
        /// exception from the conversion leaves the display unchanged.
        /// </summary>
        public void UpdateFromSource(object value)
        {
            try
            {
                SignalData newData = (SignalData)value;
                double? result = useRawValue ? MainWindow2.GetWorkspace().ConvertValue(VariableName, newData.bbeg, useRawValue, sourceUnit, targetUnit) : MainWindow2.GetWorkspace().ConvertValue(VariableName, newData.bbee, useRawValue, sourceUnit, targetUnit);
                if (result.HasValue)
                {
                    ShowValue(result.Value);
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Sets font sizes, label positions and segment geometry for the current Width and Height,
        /// then redraws the value. It reads ActualWidth and ActualHeight of the labels, which
        /// reflect the last layout pass.
        /// </summary>
        private void ArrangeLayout()
        {
			int i;
			if (this.Width < this.Height)
            {
                // Fonts scale with the longer side against a 300 px reference, with a floor of
                // 0.7. A 150 px tall panel gives 0.5, which is raised to 0.7, so a 12 pt label
                // becomes (int)8.4 = 8.
                double scaleFactor = Math.Max(this.Width, this.Height) / this.verticalReferenceSize;
                if (scaleFactor < this.minScaleFactor)
                {
                    scaleFactor = this.minScaleFactor;
                }

                //vertical orientation
                ValueLabel.RenderTransformOrigin = new Point(0.5, 0.5);
				LabelRotation.Angle = -90;


				MinLabel.FontSize = (int)(this.limitFontSize * scaleFactor);
				MaxLabel.FontSize = (int)(this.limitFontSize * scaleFactor);
				ValueLabel.FontSize = (int)(this.labelFontSize * scaleFactor);
				CurrentText.FontSize = (int)(this.verticalValueFontSize * scaleFactor);

				// Vertical layout: the height left after the 20 px margin, the value text and the
				// 30 one-pixel gaps is split evenly. Example: height 300, text height 30 gives
				// (300 - 20 - 30 - 30) / 30 = 7.33 px per segment. A small panel can make this
				// negative, so it is held at 0.
				double segmentHeight = (this.Height - 20 - this.CurrentText.ActualHeight - this.segmentCount * this.segmentGap) / this.segmentCount;
				if (segmentHeight < 0)
				{
					segmentHeight = 0;
				}
				// The bar takes the width left beside the rotated caption, but never more than the
				// wider of the min and max labels.
				double segmentWidth = this.Width - 5 - ValueLabel.ActualHeight;
				if (segmentWidth > Math.Max(MaxLabel.ActualWidth, MinLabel.ActualWidth))
				{
					segmentWidth = Math.Max(MaxLabel.ActualWidth, MinLabel.ActualWidth);
				}

                // The caption is rotated about its center, so its visible width is its
                // ActualHeight. This right offset puts the rotated caption's visible right edge at
                // segmentWidth + 5, just left of the bar.
                double left = segmentWidth + 5 - (ValueLabel.ActualWidth / 2) + (ValueLabel.ActualHeight / 2);
                // Centers the caption vertically: half the control height minus half the label
                // height.
                double top = ActualHeight - (ActualHeight / 2 + ValueLabel.ActualHeight / 2);
                Canvas.SetBottom(MinLabel, CurrentText.ActualHeight + 2);
				Canvas.SetRight(MinLabel, segmentWidth + 5);

				Canvas.SetTop(ValueLabel, top);
				Canvas.SetRight(ValueLabel, left);

				Canvas.SetTop(MaxLabel, 15);
				Canvas.SetRight(MaxLabel, segmentWidth + 5);

				Canvas.SetBottom(CurrentText, 5);
				Canvas.SetRight(CurrentText, 5);

				// Segment 0 sits lowest, just above the value text, and each next one is one step
				// higher. Filling from index 0 in ShowValue therefore grows the bar upward.
				for (i = 0; i < this.segmentCount; i++)
				{
					segments[i].Height = segmentHeight;
					segments[i].Width =segmentWidth;
                    segments[i].SetAngle(0);
					Canvas.SetRight(segments[i], 5);
					Canvas.SetBottom(segments[i], 5 + CurrentText.ActualHeight + i * (segmentHeight + this.segmentGap));
				}
			}
            else
            {
				// Same scaling rule as the vertical branch, but the value text uses the larger 24
				// pt base size.
				double scaleFactor = Math.Max(this.Width, this.Height) / this.horizontalReferenceSize;
				if (scaleFactor < this.minScaleFactor)
				{
					scaleFactor = this.minScaleFactor;
				}

				MinLabel.FontSize = (int)(this.limitFontSize * scaleFactor);
				MaxLabel.FontSize = (int)(this.limitFontSize * scaleFactor);
				ValueLabel.FontSize = (int)(this.labelFontSize * scaleFactor);
				CurrentText.FontSize = (int)(this.horizontalValueFontSize * scaleFactor);

				LabelRotation.Angle = 0;

				// Horizontal split of the width after a 10 px margin and 30 one-pixel gaps. Width
				// 300 gives (300 - 10 - 30) / 30 = 8.67 px per segment.
				double segmentWidth = (this.Width - 10 - this.segmentCount * this.segmentGap) / this.segmentCount;
				// The bar thickness is at least 5 px and at most the wider limit label's width.
				double segmentHeight = this.Height - 10 - MinLabel.ActualHeight;
				if (segmentHeight < 5)
				{
					segmentHeight = 5;
				}
                if (segmentHeight > Math.Max(MaxLabel.ActualWidth, MinLabel.ActualWidth))
                {
                    segmentHeight = Math.Max(MaxLabel.ActualWidth, MinLabel.ActualWidth);
                }
				double left = this.Width - (this.Width / 2 + CurrentText.ActualWidth / 2);
				Canvas.SetBottom(MinLabel, this.Height - MinLabel.Height);
				Canvas.SetRight(MinLabel, this.Width - 5 - MinLabel.ActualWidth);
				Canvas.SetTop(ValueLabel, 0);
				Canvas.SetRight(ValueLabel, (this.Width - ValueLabel.ActualWidth) / 2);

				Canvas.SetTop(MaxLabel, 0);
				Canvas.SetRight(MaxLabel, 5);

                
				Canvas.SetBottom(CurrentText, (this.Height) - ValueLabel.ActualHeight - segmentHeight);
				Canvas.SetRight(CurrentText, left);
				// Height and Width are assigned the other way round from the vertical branch, and
				// the segment is given an angle of -90. The left edge of segment i works out to 5
				// + i * (segmentWidth + gap) from the canvas left, so index 0 is leftmost and the
				// fill grows to the right.
				for (i = 0; i < this.segmentCount; i++)
				{
					segments[i].Height = segmentWidth;
					segments[i].Width = segmentHeight;
					segments[i].SetAngle(-90);
					Canvas.SetRight(segments[i], this.Width - 5 - i * (segmentWidth + this.segmentGap) - segmentHeight);
					Canvas.SetBottom(segments[i], this.Height - 5 - MinLabel.ActualHeight - segmentHeight - segmentWidth);
				}
            }            
            // Redraws so that ShowValue can reposition the value text for the new size.
            ShowValue(currentValue);
        }

        /// <summary>
        /// The position arguments are ignored. Sizes below 60 by 40 are raised to that minimum, the
        /// same values the host reports as minimums.
        /// </summary>
        public void ResizeGauge(double _, double __, double width, double height)
        {
            try
            {
                if (width < 60)
                {
                    width = 60;
                }
                if (height < 40)
                {
                    height = 40;
                }
                Width = width;
                Height = height;
                ArrangeLayout();

				// The second pass at Background priority runs after WPF has measured the labels
				// with their new font sizes, so positions based on ActualWidth and ActualHeight
				// are correct then. The first pass still uses the old measurements.
				Dispatcher.BeginInvoke(new Action(() => { ArrangeLayout(); }), DispatcherPriority.Background);
            }
            catch { }
        }

        public string GetConfiguration()
        {
            GaugeSettings config = new GaugeSettings();
            config.minValue = this.MinValue;
            config.maxValue = this.MaxValue;
            config.variableName = this.VariableName;
            config.desiredUnitStr = this.DesiredUnit;
            config.displayFormat = this.displayFormat;
            config.subwindowName = this.subwindowName;
            config.rangeDefinitions = this.RangeDefinitions;
            return JsonSerializer.Serialize(config, JsonOptions.Options);
        }
        public string[] GetVariableNames()
        {
            return new string[] { this.VariableName };
        }

        public string[] GetSecondaryVariableNames()
        {
            // This gauge has no secondary labels, and it reports that with null rather than an
            // empty array.
            return null;
        }

        private void RootCanvas_PreviewMouseDown(object _, MouseButtonEventArgs __)
        {
            FontHelper.SelectControl(FontHelper.GetHostControl(this));
        }

        #region IChartHost
        /// <summary>
        /// Maps the generic host interface onto this control's own methods. Index selection,
        /// selection state and key input go to methods that do nothing here.
        /// </summary>
        public double GetMinimumHeight() => ((IChartHost)this).GetMinHeight();
        public double GetMinimumWidth() => ((IChartHost)this).GetMinWidth();
        public string GetTitle() => GetSubwindowName();
        public void SetTitle(string title) => SetSubwindowName(title);
        public void SetBounds(double left, double top, double width, double height) => ResizeGauge(left, top, width, height);
        public void SetChildValue(object value) => UpdateFromSource(value);
        public string Serialize() => GetConfiguration();
        public string[] GetChildUnitNames() => GetVariableNames();
        public string[] GetLabelKeys() => GetSecondaryVariableNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => HandleKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => HandleTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => ChangeDecimals(args, value);
        public void Detach() => Cleanup();
        public void SetSelectedIndex(int index) => SetSegmentCount(index);
        public void SetSelected(bool selected) => SetEnabledState(selected);
        public void Reload(string first, string second) => ChangeUnit(first, second);
        #endregion

        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.Square_1;
        }

        public void HandleKeyDown(object _, KeyEventArgs __)
        {
        }

        public void HandleTextInput(object _, TextCompositionEventArgs __)
        {
        }

        /// <summary>
        /// Right arrow adds one decimal and left arrow removes one, and each change is stored as a
        /// predefined setting. Any other gesture only triggers the refresh of the variable on the
        /// active tab.
        /// </summary>
        public void ChangeDecimals(GraphLayoutHelper.PointerArgs hedgeType, double _)
        {
            int newDigits = displayFormat.GetDecimalCount();
            if (hedgeType == GraphLayoutHelper.PointerArgs.ArrowRight)
            {
                newDigits++;
                displayFormat = newDigits.ToFormatString();
                SavePredefinedConfig(false, null, null);
            }
            else if (hedgeType == GraphLayoutHelper.PointerArgs.ArrowLeft)
            {
                newDigits--;
                displayFormat = (newDigits).ToFormatString();
                SavePredefinedConfig(false, null, null);
            }
            MainWindow2.GetLayout().GetActiveTab().RefreshParameter(VariableName);
        }

        /// <summary>
        /// Adds or replaces this variable's entry for the given or active layout group and tab,
        /// then writes the settings file. Nothing is stored for Dynamic groups. With overwrite set,
        /// the unit symbol is resolved through the user's default unit type.
        /// </summary>
        private void SavePredefinedConfig(bool overwrite, string loadedConfigurationType, string loadedConfigurationTabName)
        {
            if (MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic)
            {
                return;
            }

            string desiredUnitStr = DesiredUnit;
            if (overwrite)
            {
                desiredUnitStr = UnitConverter.GetUnit(DesiredUnit, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
            }

            LayoutParameterConfig2 layoutParameterConfig = new LayoutParameterConfig2
            {
                LayoutGroupType = string.IsNullOrWhiteSpace(loadedConfigurationType) ? MainWindow2.GetLayout().GetGroupKind() : Enum.Parse<LayoutGroupKind>(loadedConfigurationType),
                TabName = string.IsNullOrWhiteSpace(loadedConfigurationTabName) ? MainWindow2.GetLayout().GetActiveTab().Name : loadedConfigurationTabName,
                ParameterName = this.VariableName,
                UnitSymbol = desiredUnitStr,
                Decimals = displayFormat.GetDecimalCount(),
                Label = this.subwindowName,
                MinValue = this.MinValue,
                MaxValue = this.MaxValue,
                RangeDefinitions = this.RangeDefinitions,
            };

            MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(layoutParameterConfig, false);
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        public void Cleanup()
        {
            DataContext = null;
        }

        public void SetSegmentCount(
            int _)
        {
        }

        public void SetEnabledState(bool selected)
        {
        }

        public HitTester.LayoutMode GetViewMode()
        {
            return HitTester.LayoutMode.Metric;
        }

        /// <summary>
        /// Switches the target unit to the user's default unit type for the current unit, so later
        /// conversions and the caption use it. The change is stored in the predefined settings, and
        /// then the layout and labels are redrawn.
        /// </summary>
        public void ChangeUnit(string? loadedConfigurationType = null, string? loadedConfigurationTabName = null)
        {
            UnitDefinition newUnitSpecifier = UnitConverter.GetUnit(DesiredUnit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
            targetUnit = newUnitSpecifier;
            DesiredUnit = newUnitSpecifier.GetSymbol();

            SavePredefinedConfig(true, loadedConfigurationType, loadedConfigurationTabName);
            ArrangeLayout();
            RefreshLabels();
        }
    }

    /// <summary>
    /// Attached behavior for ListView. Setting EnableColumnSorting to true makes clicks on headers
    /// of SortableColumn columns sort the items, and a second click on the same header reverses the
    /// order.
    /// </summary>
    public static class GridViewSorting
    {
        public static readonly DependencyProperty EnableColumnSortingProperty =
            DependencyProperty.RegisterAttached("EnableColumnSorting", typeof(bool), typeof(GridViewSorting),
                new PropertyMetadata(false, OnEnableColumnSortingChanged));

        /// <summary>
        /// The last clicked header and direction are stored on each ListView, so several lists keep
        /// their sort states apart.
        /// </summary>
        private static readonly DependencyProperty LastClickedHeaderProperty =
            DependencyProperty.RegisterAttached("LastClickedHeader", typeof(GridViewColumnHeader), typeof(GridViewSorting), new PropertyMetadata((GridViewColumnHeader)null));

        private static readonly DependencyProperty LastSortDirectionProperty =
            DependencyProperty.RegisterAttached("LastSortDirection", typeof(ListSortDirection), typeof(GridViewSorting),
                new PropertyMetadata(ListSortDirection.Ascending));

        public static void SetEnableColumnSorting(DependencyObject obj, bool value)
        {
            obj.SetValue(EnableColumnSortingProperty, value);
        }

        public static bool GetEnableColumnSorting(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnableColumnSortingProperty);
        }

        /// <summary>
        /// Header clicks bubble up as ButtonBase.ClickEvent, so one handler on the ListView covers
        /// every header. Any other object type is ignored. Removal works with a new delegate
        /// because the handler is the same static method.
        /// </summary>
        private static void OnEnableColumnSortingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (obj is ListView listView)
            {
                if ((bool)args.NewValue)
                {
                    listView.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnHeaderClicked));
                }
                else
                {
                    listView.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnHeaderClicked));
                }
            }
        }

        /// <summary>
        /// Ignores clicks that do not come from a GridViewColumnHeader, whose column is not a
        /// SortableColumn, or whose column has no SortMemberPath. Clicking A gives ascending, A
        /// again gives descending, and then B gives ascending.
        /// </summary>
        private static void OnColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is not GridViewColumnHeader columnHeader)
            {
                return;
            }
            if (columnHeader.Column is not SortableColumn column)
            {
                return;
            }
            if (string.IsNullOrEmpty(column.SortMemberPath))
            {
                return;
            }

            ListView listView = sender as ListView;
            GridViewColumnHeader lastHeader = (GridViewColumnHeader)listView.GetValue(LastClickedHeaderProperty);
            ListSortDirection sortDirection;
            ListSortDirection dir = (ListSortDirection)listView.GetValue(LastSortDirectionProperty);
            if (columnHeader == lastHeader)
            {
                sortDirection = dir == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            else
            {
                sortDirection = ListSortDirection.Ascending;
            }
            ApplySort(listView, column.SortMemberPath, sortDirection);
            listView.SetValue(LastClickedHeaderProperty, columnHeader);
            listView.SetValue(LastSortDirectionProperty, sortDirection);
        }

        /// <summary>
        /// Sorts the default collection view of ItemsSource by one property. Earlier sort keys are
        /// cleared, so only the last clicked column applies. With no view there is nothing to sort.
        /// </summary>
        private static void ApplySort(ListView listView, string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(listView.ItemsSource);
            if (dataView == null)
            {
                return;
            }
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(new SortDescription(sortBy, direction));
            dataView.Refresh();
        }
    }
}
