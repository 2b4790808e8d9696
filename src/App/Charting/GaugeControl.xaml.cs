/*
 * Shows one workspace parameter as a circular WPF dial with a needle, coloured range arcs, a scale
 * arc, division ticks and numeric labels. Both constructors gather settings and end in
 * InitializeGauge. The editor constructor reads them from a ParameterEditorWindow. The string
 * constructor reads JSON written by Serialize, which ApplyPredefinedLayout can override from a
 * stored layout entry. InitializeGauge normalises the settings, creates the range paths, ticks and
 * labels once, and then lays them out. DrawGauge recomputes every position from the current size,
 * setinitialval only turns the needle and sets the value text, and decimal or unit changes are
 * written back to the predefined layout file.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for GaugeControl.xaml
    /// </summary>
    public sealed partial class GaugeControl : UserControl, IChartHost
    {
        /// <summary>
        /// These 50 px minimums match the floor that ResizeGauge clamps the width and height to.
        /// </summary>
        double IChartHost.GetMinimumWidth() => 50;
        double IChartHost.GetMinimumHeight() => 50;

        //private members
        private string subWindowName;
        /// <summary>
        /// Each stop's startValue begins a coloured arc that runs to the next stop's startValue,
        /// and the last arc runs to the end angle. The field holds the same list object it was
        /// given, either the editor's stops or the deserialized settings.
        /// </summary>
        public List<GradientStop2> RangeDefinitions;

        /// <summary>
        /// Thickness of the outer ring. It is the stroke width of the range arcs and the inset of
        /// both the dial face and the scale arc.
        /// </summary>
        private double circularRadiusWidth = 6;
        private double thinGaugeLineThickness = 1;
        private double shortGaugeLineHeight = 1;
        private double gaugeLineThickness = 1;
        private double rotatingArrowWidth = 1;
        private double rotatingArrowHeight = 30;
        private double rotatingArrowTailLength = 16;
        /// <summary>
        /// Base size for the scale labels. DrawGauge multiplies it by radius/50, with a floor of 6.
        /// </summary>
        private double gaugeLabelFontSize = 10;
        /// <summary>
        /// Base size for the title. DrawGauge doubles it and scales it by radius/50.
        /// </summary>
        private double parameterLabelFontSize = 5;

        /// <summary>
        /// These three lists run parallel to RangeDefinitions: index i belongs to stop i.
        /// InitializeGauge fills them and DrawGauge updates their points and sizes in place.
        /// </summary>
        private List<ArcSegment> arcSegments = new List<ArcSegment>();
        private List<PathFigure> pathFigures = new List<PathFigure>();
        private List<Path> paths = new List<Path>();
        /// <summary>
        /// Lets GaugeLabel1_SizeChanged run one relayout and then ignore later size changes.
        /// UpdateLabels clears it so that new label text can trigger one more relayout.
        /// </summary>
        private bool m_bInitDone = false;

        /// <summary>
        /// A .NET numeric format string used for the value and for every scale label; "f4" prints
        /// four decimals.
        /// </summary>
        private string displayFormat = "f4";
        /// <summary>
        /// Chooses which data field UpdateFromDataSource reads and is passed on to the workspace
        /// conversion.
        /// </summary>
        private bool bUseMainUnit;
        private UnitDefinition internalUnit;
        private UnitDefinition desiredUnit;
        /// <summary>
        /// The last value given to setinitialval, before clamping. UpdateLabels reapplies it after
        /// relabelling.
        /// </summary>
        private double previousValue;

        List<System.Windows.Controls.Label> gaugeLabels = new List<System.Windows.Controls.Label>();
        List<System.Windows.Shapes.Line> gaugeLines = new List<System.Windows.Shapes.Line>();

        /// <summary>
        /// Working angles in degrees, measured as PointOnDial measures them. InitializeGauge sets
        /// the end to start plus span, so the defaults 50 and 310 match GaugeStartAngle 50 plus
        /// GaugeSpanAngle 260.
        /// </summary>
        private int gaugeStartAngle = 50;
        private int gaugeEndAngle = 310;

        //viewmodel userconfigurab parameters
        public int GaugeStartAngle = 50;
        /// <summary>
        /// InitializeGauge reduces this modulo 360, so 400 becomes 40 and 360 becomes 0.
        /// </summary>
        public int GaugeSpanAngle = 260;
        /// <summary>
        /// The tick count, including both ends of the scale. InitializeGauge raises any value below
        /// 2 to 2.
        /// </summary>
        public int GaugeDivisionCount = 5;
        /// <summary>
        /// UpdateLabels divides the scale label values by this; with max 5000 and factor 1000 the
        /// top label reads 5. The needle and the value label use undivided values.
        /// </summary>
        public double GaugeDivisionFactor = 1;

        public double MinValue = 0;
        public double MaxValue = 10;
        double skipAmountTracker = 10;

        /// <summary>
        /// Builds the gauge from the editor's current settings and then asks the main window to
        /// refresh its logging channels.
        /// </summary>
        public GaugeControl(ParameterEditorWindow viewmodelData)
        {
            subWindowName = viewmodelData.GetLabel();
            VariableName = viewmodelData.GetParameterName();
            DesiredUnit = viewmodelData.GetUnitSymbol();
            // The editor supplies a decimal count, which is turned into the format descriptor used
            // for display.
            displayFormat = DecimalFormatter.GetDecimalPlaceDescriptor(viewmodelData.GetDecimals());

            MinValue = viewmodelData.GetMinValue();
            MaxValue = viewmodelData.GetMaxValue();

            GaugeDivisionCount = viewmodelData.GetDivisionCount();
            GaugeDivisionFactor = viewmodelData.GetDivisionFactor();
            GaugeStartAngle = viewmodelData.GetArcStart();
            GaugeSpanAngle = viewmodelData.GetArcSweep();

            RangeDefinitions = viewmodelData.rangeEditor.Stops;

            // Must run after every field above is set, because it normalises and draws from them.
            InitializeGauge();
            MainWindow2.GetInstance().RefreshLoggingChannels();
        }

        /// <summary>
        /// Rebuilds a gauge from JSON produced by Serialize. The predefined layout is applied to
        /// the parsed settings before they are copied, so a stored layout entry takes precedence
        /// over the saved string.
        /// </summary>
        public GaugeControl(string multipanelSerializedString)
        {
            // Property names must match GaugeSettings for the fields to be filled.
            GaugeSettings? viewmodelData = JsonSerializer.Deserialize<GaugeSettings>(multipanelSerializedString, JsonOptions.Options);
            ApplyPredefinedLayout(viewmodelData);
            subWindowName = viewmodelData.subwindowName;
            VariableName = viewmodelData.variableName;
            DesiredUnit = viewmodelData.desiredUnitStr;
            displayFormat = viewmodelData.displayFormat;

            MinValue = viewmodelData.minValue;
            MaxValue = viewmodelData.maxValue;

            GaugeDivisionCount = viewmodelData.gaugeDivisionCount;
            GaugeDivisionFactor = viewmodelData.gaugeDivisionFactor;
            GaugeStartAngle = viewmodelData.gaugeStartAngle;
            GaugeSpanAngle = viewmodelData.gaugeSpanAngle;

            RangeDefinitions = viewmodelData.rangeDefinitions;
            InitializeGauge();
        }

        public string GetLabel()
        {
            return subWindowName;
        }

        public void SetLabel(string label)
        {
        }

        public string VariableName;
        /// <summary>
        /// A unit symbol string. It is resolved to desiredUnit in InitializeGauge, and
        /// ApplyUnitChange replaces it.
        /// </summary>
        public string DesiredUnit;

        /// <summary>
        /// Replaces the parsed settings with the layout entry stored for the current load type,
        /// configuration name and variable. It leaves them unchanged when there is no layout or
        /// current configuration, when the load type is Dynamic, when the settings are null, or
        /// when no entry exists.
        /// </summary>
        private void ApplyPredefinedLayout(GaugeSettings? viewmodelData)
        {
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetCurrentConfiguration() == null || MainWindow2.GetLayout().GetLayoutLoadType() == LayoutGroupKind.Dynamic)
                return;

            if (viewmodelData == null)
                return;

            LayoutParameterConfig4? par = MainWindow2.GetPredefinedLayouts().GetPredefinedLayoutParameterConfig<LayoutParameterConfig4>(MainWindow2.GetLayout().GetLayoutLoadType(), MainWindow2.GetLayout().GetCurrentConfiguration().Name, viewmodelData.variableName);
            if (par == null)
                return;

            viewmodelData.subwindowName = par.Label;
            viewmodelData.desiredUnitStr = par.UnitSymbol;
            // Stored entries keep a decimal count, which is converted to a format string just as
            // the editor constructor does.
            viewmodelData.displayFormat = DecimalFormatter.GetDecimalPlaceDescriptor(par.Decimals).ToString();
            viewmodelData.minValue = par.MinValue;
            viewmodelData.maxValue = par.MaxValue;
            viewmodelData.gaugeDivisionCount = par.DivisionCount;
            viewmodelData.gaugeDivisionFactor = par.DivisionFactor;
            viewmodelData.gaugeStartAngle = par.ArcStart;
            viewmodelData.gaugeSpanAngle = par.ArcSweep;
            viewmodelData.rangeDefinitions = par.RangeDefinitions;
        }

        /// <summary>
        /// Normalises the settings, builds the visual elements once and performs the first layout.
        /// It is called from both constructors and must run only once, because it appends to the
        /// element lists and to the canvas.
        /// </summary>
        private void InitializeGauge()
        {
            bUseMainUnit = MainWindow2.GetWorkspace().IsMainUnit(VariableName);
            internalUnit = MainWindow2.GetWorkspace().GetInternalParameterUnit(VariableName);
            desiredUnit = UnitConverter.GetUnit(DesiredUnit, true);

            // An empty list lets the loops below, DrawGauge and Serialize run without a null
            // check.
            if (RangeDefinitions == null)
                RangeDefinitions = new List<GradientStop2>();

            // C# remainder keeps the sign, so a negative span stays negative here.
            GaugeSpanAngle %= 360;

            gaugeStartAngle = GaugeStartAngle;
            gaugeEndAngle = GaugeSpanAngle + gaugeStartAngle;

            // The label formula divides by GaugeDivisionCount - 1, so at least two ticks, the two
            // ends, are required.
            if (GaugeDivisionCount < 2)
                GaugeDivisionCount = 2;

            // Keeps MaxValue - MinValue positive for every angle mapping; Min = Max = 5 becomes
            // Max 5.001.
            if (MinValue >= MaxValue)
                MaxValue = MinValue + 0.001;

            // Named XAML elements such as gaugeCanvas, arcSegment and needleRotation exist only
            // after this call, so everything below depends on it.
            InitializeComponent();

            // Runs before the loop reads each stop's color.
            GradientStop2.DetermineColorOfRangeDefinitions(RangeDefinitions, MinValue, MaxValue);
            for (int i = 0; i < RangeDefinitions.Count; i++)
            {
                // Maps a value linearly onto the arc: with start 50, span 260 and a range of 0 to
                // 10, a stop at 5 lies at 50 + 260 × 0.5 = 180 degrees.
                double segmentStartAngle = gaugeStartAngle + GaugeSpanAngle *
                                      ((RangeDefinitions[i].startValue - MinValue) / (MaxValue - MinValue));

                double segmentEndAngle;
                if (i < RangeDefinitions.Count - 1)
                {
                    segmentEndAngle = gaugeStartAngle + GaugeSpanAngle *
                                       ((RangeDefinitions[i + 1].startValue - MinValue) / (MaxValue - MinValue));
                }
                else
                {
                    segmentEndAngle = gaugeEndAngle;
                }

                Path path = new Path();
                path.Stroke = BrushFactory.CreateBrush(RangeDefinitions[i].color);
                path.StrokeThickness = circularRadiusWidth;



                PathGeometry arcGeometry = new PathGeometry();
                PathFigure pathFigure = new PathFigure();
                ArcSegment arcSegment = new ArcSegment();

                // The arc is large when its clockwise sweep exceeds 180 degrees. For 50 to 310 the
                // sweep is (310 + 360 − 50) % 360 = 260, so the arc is large; for 50 to 180 the
                // sweep is 130, so it is small.
                arcSegment.IsLargeArc = (((segmentEndAngle + 360 - segmentStartAngle) % 360) > 180);
                arcSegment.SweepDirection = SweepDirection.Clockwise;

                pathFigure.Segments.Add(arcSegment);
                arcGeometry.Figures.Add(pathFigure);
                path.Data = arcGeometry;

                // Inserting at index 0 puts the range arcs behind everything else on the canvas.
                // Their points and sizes are set later by DrawGauge.
                gaugeCanvas.Children.Insert(0, path);
                arcSegments.Add(arcSegment);
                pathFigures.Add(pathFigure);
                paths.Add(path);
            }


            // The same large-arc test as for the ranges, applied to the whole scale arc defined in
            // XAML.
            this.arcSegment.IsLargeArc = ((gaugeEndAngle + 360 - gaugeStartAngle) % 360) > 180;
            this.arcSegment.RotationAngle = gaugeEndAngle - gaugeStartAngle;



            // Maps the start angle's cosine from [−1, 1] onto [1, 0]; a start of 50 gives cos ≈
            // 0.643 and an offset of ≈ 0.179.
            double x0 = Math.Cos(gaugeStartAngle * Math.PI / 180);
            this.midGradientStop.Offset = (1 - x0) / 2;


            // Creates one tick line and one label per division. Their positions are left to
            // DrawGauge.
            for (int i = 0; i < GaugeDivisionCount; i++)
            {
                var gaugeLine = new Line();
                gaugeLine.Stroke = ThemeBrushes.BorderColor;
                gaugeLine.StrokeThickness = thinGaugeLineThickness;
                gaugeLines.Add(gaugeLine);
                gaugeCanvas.Children.Add(gaugeLine);

                var gaugeLabel = new System.Windows.Controls.Label();

                // Evenly spaced values from Min to Max; 0 to 10 with 5 divisions gives 0, 2.5, 5,
                // 7.5 and 10. UpdateLabels later replaces this text with the values divided by the
                // factor.
                gaugeLabel.Content = (MinValue + ((MaxValue - MinValue) * i / (GaugeDivisionCount - 1))).ToString(displayFormat);

                gaugeLabel.FontSize = gaugeLabelFontSize;
                gaugeLabel.Foreground = ThemeBrushes.BorderColor;
                gaugeLabel.FontWeight = FontWeights.DemiBold;
                gaugeLabel.FontFamily = FontHelper.GetFontFamily(Localizer.Lookup(2071437826));

                // DrawGauge places labels by their ActualWidth and ActualHeight, which are zero
                // until the first measure. Hooking one label triggers a relayout once the real
                // sizes are known.
                if (i == 0)
                    gaugeLabel.SizeChanged += GaugeLabel1_SizeChanged;

                gaugeLabels.Add(gaugeLabel);

                gaugeCanvas.Children.Add(gaugeLabel);
            }

            // Upper-cases the label and appends the unit unchanged, so "Speed" with "km/h" becomes
            // "SPEED km/h".
            titleText.Text = string.IsNullOrWhiteSpace(DesiredUnit) ? subWindowName.ToUpper() : subWindowName.ToUpper() + " " + DesiredUnit + "";
            titleText.ToolTip = MainWindow2.GetWorkspace().GetParameterDescription(VariableName);


            // The order is needle at zero, then layout, then relabelling with the division factor,
            // which also restores the needle.
            setinitialval(0);
            ResizeGauge(0, 0, Width, Height);
            UpdateLabels();
        }

        /// <summary>
        /// Rewrites the value label and every scale label, dividing the scale values by
        /// GaugeDivisionFactor. For example, 0 to 5000 with 6 divisions and a factor of 1000 gives
        /// 0, 1, 2, 3, 4 and 5. It also clears m_bInitDone so the resulting size change triggers
        /// one more layout.
        /// </summary>
        public  void UpdateLabels()
        {
            double labelValue = default;
            m_bInitDone = false;
            valueLabel.Content = previousValue.ToString(displayFormat);
            for(int qi = 0; qi < GaugeDivisionCount; qi++)
            {
                System.Windows.Controls.Label gaugeLabel = gaugeLabels[qi];
                double scaledValue = (MinValue + ((MaxValue - MinValue) * qi / (GaugeDivisionCount - 1))) / GaugeDivisionFactor;
                
                labelValue = scaledValue;
                gaugeLabel.Content = labelValue.ToString(displayFormat);
            }
            setinitialval(previousValue);

        }

        /// <summary>
        /// Handler for the first label's size change only. It redraws once per clearing of
        /// m_bInitDone, so the label's ActualWidth is known when the label is positioned.
        /// </summary>
        private void GaugeLabel1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (m_bInitDone)
                return;
            m_bInitDone = true;

            ResizeGauge(0, 0, Width, Height);
        }

        /// <summary>
        /// Shows the raw value as text but clamps the needle to the scale. With start 50, end 310
        /// and a range of 0 to 10, a value of 2.5 gives 50 + 260 × 0.25 = 115 degrees, and 12.5 is
        /// clamped to 10 and gives 310. Any exception is swallowed.
        /// </summary>
        private void setinitialval(double val)
        {
            try
            {
                previousValue = val;
                valueLabel.Content = val.ToString(displayFormat);
                if (val < MinValue)
                {
                    val = MinValue;
                }
                if (val > MaxValue)
                {
                    val = MaxValue;
                }
                double angle = gaugeStartAngle + (gaugeEndAngle - gaugeStartAngle) * (val - MinValue) / (MaxValue - MinValue);
                needleRotation.Angle = angle;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clamps the size to the 50 px minimum, applies it and draws immediately.
        /// </summary>
        public void ResizeGauge(double xoff, double yoff, double width, double height)
        {
            try
            {
                if (width < 50)
                    width = 50;

                if (height < 50)
                    height = 50;

                this.Width = width;
                this.Height = height;
                DrawGauge();

                // A second draw at Background priority runs after the pending layout pass, so the
                // label ActualWidth and ActualHeight reflect the font sizes set by the first draw.
                this.Dispatcher.BeginInvoke(new Action(() => this.DrawGauge()), DispatcherPriority.Background);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The point at an angle of the dial and a distance from its centre. Angles are measured
        /// clockwise from straight down, as the needle's rotation is.
        /// </summary>
        private static Point PointOnDial(Point center, double angle, double radius)
        {
            double radians = angle * Math.PI / 180;
            // Angle 0 lies straight below the centre; with centre (50, 50) and radius 40, angle 90
            // gives (10, 50), to the left.
            return new Point(center.X - radius * Math.Sin(radians), center.Y + radius * Math.Cos(radians));
        }

        /// <summary>
        /// Lays the gauge out in its current size: the dial face, the range arcs on the outer
        /// ring, the scale arc with its division lines and labels, the needle about the centre and
        /// the value and title in the opening below it. Sizes scale with the radius against a
        /// 50 px reference.
        /// </summary>
        public void DrawGauge()
        {
            // Width is NaN when it has not been set explicitly, so the rendered size is used
            // instead.
            double width = double.IsNaN(Width) ? ActualWidth : Width;
            double height = double.IsNaN(Height) ? ActualHeight : Height;
            gaugeCanvas.Width = width;
            gaugeCanvas.Height = height;

            // Half the shorter side minus a 2 px margin, with a floor of 10. A 200 × 150 control
            // gives a radius of 73 and a scale of 1.46.
            double radius = Math.Max(10, Math.Min(width, height) / 2 - 2);
            double scale = radius / 50;
            Point center = new Point(width / 2, height / 2);

            // The dial face fills the ring and fades out towards the opening.
            double faceRadius = radius - circularRadiusWidth;
            centerEllipse.Width = 2 * faceRadius;
            centerEllipse.Height = 2 * faceRadius;
            Canvas.SetLeft(centerEllipse, center.X - faceRadius);
            Canvas.SetTop(centerEllipse, center.Y - faceRadius);
            Color faceColor = ThemeBrushes.ControlBrush.Color;
            startGradientStop.Color = faceColor;
            startGradientStop.Offset = 0;
            midGradientStop.Color = faceColor;
            endGradientStop.Color = Colors.Transparent;
            endGradientStop.Offset = 1;

            // Range arcs: each from its start value to the next range's start, the last one to
            // the end angle, as InitializeGauge made them.
            double rangeRadius = radius - circularRadiusWidth / 2;
            // Bounded by both counts, so a range list that gained entries after InitializeGauge
            // cannot index past the paths that exist.
            for (int i = 0; i < arcSegments.Count && i < RangeDefinitions.Count; i++)
            {
                // This must match the angle formula in InitializeGauge, or the arcs would disagree
                // with the large-arc flags set there.
                double segmentStartAngle = gaugeStartAngle + GaugeSpanAngle * ((RangeDefinitions[i].startValue - MinValue) / (MaxValue - MinValue));
                double segmentEndAngle = i < RangeDefinitions.Count - 1
                    ? gaugeStartAngle + GaugeSpanAngle * ((RangeDefinitions[i + 1].startValue - MinValue) / (MaxValue - MinValue))
                    : gaugeEndAngle;
                pathFigures[i].StartPoint = PointOnDial(center, segmentStartAngle, rangeRadius);
                arcSegments[i].Point = PointOnDial(center, segmentEndAngle, rangeRadius);
                // Equal radii make each segment part of a circle centred on the dial.
                arcSegments[i].Size = new Size(rangeRadius, rangeRadius);
                paths[i].StrokeThickness = circularRadiusWidth;
            }

            // The scale arc just inside the ranges.
            double scaleRadius = radius - circularRadiusWidth - gaugeLineThickness;
            arcFigure.StartPoint = PointOnDial(center, gaugeStartAngle, scaleRadius);
            arcSegment.Point = PointOnDial(center, gaugeEndAngle, scaleRadius);
            arcSegment.Size = new Size(scaleRadius, scaleRadius);
            arcSegment.SweepDirection = SweepDirection.Clockwise;
            arcPath.Stroke = ThemeBrushes.BorderColor;
            arcPath.StrokeThickness = gaugeLineThickness;

            // Division lines point inward from the scale arc; their labels sit inside them.
            double lineLength = Math.Max(3, circularRadiusWidth * scale) + shortGaugeLineHeight;
            // The scale labels grow with the dial but never drop below 6 pt.
            double fontSize = Math.Max(6, gaugeLabelFontSize * scale);
            for (int i = 0; i < gaugeLines.Count; i++)
            {
                // Ticks are spaced evenly from start to end; 5 divisions over 260 degrees gives
                // one every 65 degrees.
                double angle = gaugeStartAngle + GaugeSpanAngle * i / (double)(GaugeDivisionCount - 1);
                Point outer = PointOnDial(center, angle, scaleRadius);
                Point inner = PointOnDial(center, angle, scaleRadius - lineLength);
                gaugeLines[i].X1 = outer.X;
                gaugeLines[i].Y1 = outer.Y;
                gaugeLines[i].X2 = inner.X;
                gaugeLines[i].Y2 = inner.Y;

                System.Windows.Controls.Label gaugeLabel = gaugeLabels[i];
                gaugeLabel.FontSize = fontSize;
                // Moves the label centre inward by half its larger side so the label clears the
                // tick. The label's ActualWidth is zero until it has been measured once.
                double labelRadius = scaleRadius - lineLength - Math.Max(gaugeLabel.ActualWidth, gaugeLabel.ActualHeight) / 2;
                Point labelCenter = PointOnDial(center, angle, labelRadius);
                Canvas.SetLeft(gaugeLabel, labelCenter.X - gaugeLabel.ActualWidth / 2);
                Canvas.SetTop(gaugeLabel, labelCenter.Y - gaugeLabel.ActualHeight / 2);
            }

            // The needle points straight down from the centre and is turned by needleRotation;
            // its tail reaches past the pivot.
            double needleLength = Math.Min(rotatingArrowHeight * scale, scaleRadius - lineLength);
            // The needle is at least 1 px wide on each side.
            double needleHalfWidth = Math.Max(1, rotatingArrowWidth * 2 * scale);
            double tailLength = rotatingArrowTailLength * scale / 2;
            StreamGeometry needle = new StreamGeometry();
            using (StreamGeometryContext context = needle.Open())
            {
                // A closed kite whose tip points straight down, at angle 0 in PointOnDial terms.
                // That lets needleRotation take dial angles directly. The sides meet at the pivot
                // and the tail points up.
                context.BeginFigure(new Point(center.X, center.Y + needleLength), true, true);
                context.LineTo(new Point(center.X - needleHalfWidth, center.Y), true, false);
                context.LineTo(new Point(center.X, center.Y - tailLength), true, false);
                context.LineTo(new Point(center.X + needleHalfWidth, center.Y), true, false);
            }
            // A frozen geometry cannot be changed, so every draw builds and assigns a new one.
            needle.Freeze();
            needlePath.Data = needle;
            needlePath.Fill = ThemeBrushes.HighlightBrush;
            needlePath.Stroke = ThemeBrushes.HighlightBrush;
            needlePath.StrokeThickness = thinGaugeLineThickness;
            // Turns the needle about the dial centre. The centre moves with the size, so it is
            // reset on every draw.
            needleRotation.CenterX = center.X;
            needleRotation.CenterY = center.Y;

            // The outer hub is twice the pivot's diameter; both are centred on the dial and are at
            // least 2 px in radius.
            double hubRadius = Math.Max(2, 3 * scale);
            needleEllipse.Width = 4 * hubRadius;
            needleEllipse.Height = 4 * hubRadius;
            needleEllipse.Fill = ThemeBrushes.GetSubtleBrush();
            Canvas.SetLeft(needleEllipse, center.X - 2 * hubRadius);
            Canvas.SetTop(needleEllipse, center.Y - 2 * hubRadius);
            pivotEllipse.Width = 2 * hubRadius;
            pivotEllipse.Height = 2 * hubRadius;
            pivotEllipse.Fill = ThemeBrushes.BorderColor;
            Canvas.SetLeft(pivotEllipse, center.X - hubRadius);
            Canvas.SetTop(pivotEllipse, center.Y - hubRadius);
            // The pivot covers the needle's root.
            Panel.SetZIndex(pivotEllipse, 1);

            // The value and the title sit in the opening below the centre.
            valueLabel.FontSize = Math.Max(7, gaugeLabelFontSize * 1.4 * scale);
            valueLabel.Foreground = ThemeBrushes.BorderColor;
            // Centred horizontally using the width from the last layout.
            Canvas.SetLeft(valueLabel, center.X - valueLabel.ActualWidth / 2);
            Canvas.SetTop(valueLabel, center.Y + radius * 0.3);
            titleLabel.FontSize = Math.Max(6, parameterLabelFontSize * 2 * scale);
            titleLabel.Foreground = ThemeBrushes.BorderColor;
            Canvas.SetLeft(titleLabel, center.X - titleLabel.ActualWidth / 2);
            // Sits 0.65 radius below the centre but is raised if it would cross the bottom edge.
            Canvas.SetTop(titleLabel, Math.Min(center.Y + radius * 0.65, height - titleLabel.ActualHeight));
        }

        /// <summary>
        /// Takes one data sample, reads bbee or bbeg depending on bUseMainUnit, converts it through
        /// the workspace with the resolved units and moves the needle. A null result leaves the
        /// display unchanged.
        /// </summary>
        public void UpdateFromDataSource(object vardata)
        {
            try
            {
                // The cast throws for anything other than a SignalData, and the catch below drops
                // that sample.
                SignalData VarName2ValGlItem = (SignalData)vardata;
                if (bUseMainUnit)
                {
                    double? invariableval = MainWindow2.GetWorkspace().GetVariableMainData(VariableName, VarName2ValGlItem.bbee, bUseMainUnit, internalUnit, desiredUnit);

                    if (invariableval != null)
                    {
                        setinitialval((double)invariableval);
                    }
                }
                else
                {
                    double? invariableval = MainWindow2.GetWorkspace().GetVariableMainData(VariableName, VarName2ValGlItem.bbeg, bUseMainUnit, internalUnit, desiredUnit);

                    if (invariableval != null)
                    {
                        setinitialval((double)invariableval);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes the same fields that the string constructor reads back, so the two form a round
        /// trip. The span is saved after the modulo 360 reduction from InitializeGauge.
        /// </summary>
        public string Serialize()
        {
            GaugeSettings viewmodeldata = new GaugeSettings();
            viewmodeldata.subwindowName = subWindowName;
            viewmodeldata.variableName = this.VariableName;
            viewmodeldata.desiredUnitStr = this.DesiredUnit;
            viewmodeldata.displayFormat = displayFormat;
            viewmodeldata.minValue = MinValue;
            viewmodeldata.maxValue = MaxValue;
            viewmodeldata.gaugeDivisionCount = GaugeDivisionCount;
            viewmodeldata.gaugeDivisionFactor = GaugeDivisionFactor;
            viewmodeldata.gaugeStartAngle = GaugeStartAngle;
            viewmodeldata.gaugeSpanAngle = GaugeSpanAngle;
            viewmodeldata.rangeDefinitions = RangeDefinitions;
            return JsonSerializer.Serialize(viewmodeldata, JsonOptions.Options);
        }
        /// <summary>
        /// The gauge is bound to exactly one parameter.
        /// </summary>
        public string[] AvailableParameters()
        {
            return new string[] { VariableName };
        }

        public string[] GetExtraNames()
        {
            //this method is dummy
            return null;
        }

        /// <summary>
        /// A mouse press anywhere on the gauge moves keyboard focus to the control that FontHelper
        /// finds from here.
        /// </summary>
        private void UserControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var focusablecontrol = FontHelper.FindFocusableControl(this);
            FontHelper.FocusControl(focusablecontrol);
        }

        #region IChartHost
        /// <summary>
        /// Maps the IChartHost interface onto the gauge's own methods, one call each.
        /// </summary>
        public string GetTitle() => GetLabel();
        public void SetTitle(string title) => SetLabel(title);
        public void SetBounds(double left, double top, double width, double height) => ResizeGauge(left, top, width, height);
        public void SetChildValue(object value) => UpdateFromDataSource(value);
        public string[] GetChildUnitNames() => AvailableParameters();
        public string[] GetLabelKeys() => GetExtraNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => HandleKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => HandleTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => AdjustDecimalPlaces(args, value);
        public void Detach() => DetachHandlers();
        public void SetSelectedIndex(int index) => OnIndexChanged(index);
        public void SetSelected(bool selected) => OnFlagChanged(selected);
        public void Reload(string first, string second) => ApplyUnitChange(first, second);
        #endregion

        public LayoutKind GetLayoutKind() => LayoutKind.None;

        public void HandleKeyDown(object sender, KeyEventArgs e)
        {
        }

        public void HandleTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// ZoomIn adds a decimal place and ZoomOut removes one; "f4" becomes "f5" or "f3". Either
        /// change is saved to the layout file. Other modes change nothing, but the parameter is
        /// still marked as changed.
        /// </summary>
        public void AdjustDecimalPlaces(GraphLayoutHelper.PointerArgs zoomMode, double xScale)
        {
            int precval = DecimalFormatter.GetDecimalPlaceNum(displayFormat);
            switch (zoomMode)
            {
                case GraphLayoutHelper.PointerArgs.ZoomIn:
                    displayFormat = DecimalFormatter.GetDecimalPlaceDescriptor(precval + 1);
                    Update_Config_File(false, null, null);
                    break;
                case GraphLayoutHelper.PointerArgs.ZoomOut:
                    displayFormat = DecimalFormatter.GetDecimalPlaceDescriptor(precval - 1);
                    Update_Config_File(false, null, null);
                    break;
            }
            MainWindow2.GetLayout().GetCurrentConfiguration().MarkParameterChanged(VariableName);
        }

        /// <summary>
        /// Saves the current settings as the predefined entry for this parameter, keyed by layout
        /// group type, tab name and parameter name. The arguments override the current load type
        /// and configuration name when they are not blank. Dynamic layouts are never saved.
        /// </summary>
        private void Update_Config_File(bool useMainUnit = false, string layoutGroupType = null, string tabName = null)
        {
            if (MainWindow2.GetLayout().GetLayoutLoadType() == LayoutGroupKind.Dynamic)
                return;

            string preferredStr = DesiredUnit;
            if (useMainUnit)
            {
                // With useMainUnit set, the stored symbol is the desired unit resolved against the
                // user's default unit type.
                preferredStr = UnitConverter.GetUnit(DesiredUnit, false, MainWindow2.GetUserPreferences().DefaultUnitType).GetSymbol();
            }
            LayoutParameterConfig4 parConfig = new LayoutParameterConfig4
            {
                LayoutGroupType = string.IsNullOrWhiteSpace(layoutGroupType) ? MainWindow2.GetLayout().GetLayoutLoadType() : Enum.Parse<LayoutGroupKind>(layoutGroupType),
                TabName = string.IsNullOrWhiteSpace(tabName) ? MainWindow2.GetLayout().GetCurrentConfiguration().Name : tabName,
                ParameterName = VariableName,
                UnitSymbol = preferredStr,
                Decimals = DecimalFormatter.GetDecimalPlaceNum(displayFormat),
                Label = subWindowName,

                MinValue = MinValue,
                MaxValue = MaxValue,
                DivisionCount = GaugeDivisionCount,
                DivisionFactor = GaugeDivisionFactor,
                ArcStart = GaugeStartAngle,
                ArcSweep = GaugeSpanAngle,
                RangeDefinitions = RangeDefinitions
            };

            MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(parConfig, false);

            // The entry is set in memory first and the whole file is then written.
            MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
        }

        /// <summary>
        /// Unhooks the size handler from every label; removing a handler that was never added has
        /// no effect on a C# event.
        /// </summary>
        public void DetachHandlers()
        {
            if (gaugeLabels != null && gaugeLabels.Any())
                foreach (var gaugelabel in gaugeLabels)
                    gaugelabel.SizeChanged -= GaugeLabel1_SizeChanged;
            DataContext = null;
        }

        public void OnIndexChanged(int histPlotDepth)
        {
            //nothing
        }

        public void OnFlagChanged(bool isconnected)
        {
            //nothing
        }

        public HitTester.LayoutMode GetViewMode() => HitTester.LayoutMode.None;

        /// <summary>
        /// Resolves the desired unit against the user's default unit type, keeps both the unit and
        /// its symbol, and persists the result with useMainUnit set. It then redraws and relabels.
        /// </summary>
        public void ApplyUnitChange(string layoutGroupType = null, string tabName = null)
        {
            UnitDefinition xdesiredUnit = UnitConverter.GetUnit(DesiredUnit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
            desiredUnit = xdesiredUnit;
            DesiredUnit = xdesiredUnit.GetSymbol();
            Update_Config_File(true, layoutGroupType, tabName);
            this.DrawGauge();
            this.UpdateLabels();
        }

        #region Dynamic WPF controller

        /// <summary>
        /// This is the JSON shape used by Serialize and the string constructor. Renaming a property
        /// breaks saved layouts unless JsonOptions.Options maps the names.
        /// </summary>
        public sealed class GaugeSettings
        {
            public string variableName { get; set; }
            public string desiredUnitStr { get; set; }
            public string subwindowName { get; set; }
            /// <summary>
            /// A .NET numeric format string such as "f4".
            /// </summary>
            public string displayFormat { get; set; }
            /// <summary>
            /// Degrees, measured clockwise from straight down as PointOnDial measures them.
            /// </summary>
            public int gaugeStartAngle { get; set; }
            public int gaugeSpanAngle { get; set; }
            public int gaugeDivisionCount { get; set; }
            /// <summary>
            /// The divisor that UpdateLabels applies to the scale label values.
            /// </summary>
            public double gaugeDivisionFactor { get; set; }
            public double minValue { get; set; }
            public double maxValue { get; set; }
            public List<GradientStop2> rangeDefinitions { get; set; }
        }

        #endregion
    }
}
