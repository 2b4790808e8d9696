/*
 * Plots the values of one characteristic as curves on a WPF canvas and lets the user drag a point
 * up or down to change its value. In live mode, a single column that is exchanged with the
 * Baseline buffer is drawn against point numbers. In editor mode, ChartHelper supplies the tune,
 * the comparison tune or their difference, with one trace per column and a legend. RefreshData
 * loads the values, finds the x and y ranges and builds tick sets with BuildAxisTicks.
 * RenderSeries then maps every value into margins of 65 left, 10 top, 100 right and 50 bottom.
 * Mouse handlers pick the nearest point, move it, write it back and commit an undo step on
 * release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace App.Charting
{
    /// <summary>
    /// Characteristic graph presenter
    /// </summary>
    public sealed partial class SpectrumPlot : UserControl, IChartHost
    {
        /// <summary>
        /// Colors for each trace
        /// </summary>
        private Color[] traceColors = new Color[] {
            Colors.Red,
            Colors.Blue,
            Colors.Orange,
            Colors.Pink,
            Colors.Green,
            Colors.Gold
        };

        /// <summary>
        /// If true, this is in live mode plot.
        /// </summary>
        private bool isLiveMode = false;

        /// <summary>
        /// It specifies the type of this.
        /// </summary>
        private string graphType;

        /// <summary>
        /// Format to display y axis points
        /// </summary>
        private string yLabelFormat = Localizer.Get(2071441635);

        /// <summary>
        /// Format for the x tick labels; BuildAxisTicks derives one from the tick spacing only when
        /// this is null or empty.
        /// </summary>
        private string xLabelFormat = Localizer.Get(2071441635);

        /// <summary>
        /// Format for the legend texts that show each trace's second-axis value.
        /// </summary>
        private string traceLabelFormat = Localizer.Get(2071441635);

        /// <summary>
        /// shows this is changing x=0, y=1 axis data
        /// </summary>
        private DataMode dataMode;

        /// <summary>
        /// Data graph name
        /// </summary>
        public string SeriesName;

        /// <summary>
        /// Unit the plotted values are read and written in; its symbol is put into the y axis
        /// title.
        /// </summary>
        private UnitDefinition unit;

        /// <summary>
        /// Passed with the other units to ChartHelper.GetData; only the editor constructor sets it.
        /// </summary>
        private UnitDefinition xAxisUnit;

        /// <summary>
        /// Passed with the other units to ChartHelper.GetData; only the editor constructor sets it.
        /// </summary>
        private UnitDefinition yAxisUnit;

        /// <summary>
        /// X value of each data row, taken from the first axis group or the numbers 1..n; its first
        /// and last entries set minX and maxX.
        /// </summary>
        private double[] xPoints;

        /// <summary>
        /// Second axis values, one per trace, shown as the legend texts.
        /// </summary>
        private double[] traceValues;

        /// <summary>
        /// Values indexed [row, trace]: rows run along the x axis and each column is one trace. The
        /// live constructor makes it one column of PointCount rows, whose memory layout matches a
        /// plain double array for Buffer.BlockCopy.
        /// </summary>
        private double[,] data;

        /// <summary>
        /// Live mode's value buffer: RefreshData(true) copies it into data and RefreshData(false)
        /// copies data into it, at 8 bytes per double, so both must have the same length for both
        /// directions to fit.
        /// </summary>
        public double[] Baseline;

        /// <summary>
        /// One polyline per trace, placed at (65, 10); its Width and Height are the plot area and
        /// its points are relative to that corner.
        /// </summary>
        private Polyline[] traceLines;

        /// <summary>
        /// One marker per [trace, row], created once at the first render that passes the size
        /// check.
        /// </summary>
        private Shape[,] pointMarkers;

        /// <summary>
        /// Pixel positions per [trace, row] relative to the plot corner at (65, 10), rebuilt on
        /// every render and searched by the hover code.
        /// </summary>
        private Point[,] points;

        /// <summary>
        /// Legend line per trace; its entries stay null in live mode.
        /// </summary>
        private Line[] legendLines;

        /// <summary>
        /// Legend marker per trace, created with the legend lines; ResizeLayout places it.
        /// </summary>
        private Shape[] legendMarkers;

        /// <summary>
        /// Legend texts, created in RefreshData only when the data has a second axis group, one per
        /// data column.
        /// </summary>
        private Label[] legendLabels;

        /// <summary>
        /// Red circle of size 10 placed centred on the hovered or dragged point, hence the offsets
        /// of 5.
        /// </summary>
        private Shape hoverMarker;

        /// <summary>
        /// Trace of the point under the pointer, where -1 means none; mouse move sets it, and mouse
        /// down and mouse up read it.
        /// </summary>
        private int hoverTrace = -1;

        /// <summary>
        /// Row of that point; every assignment sets it together with hoverTrace.
        /// </summary>
        private int hoverPoint = -1;

        /// <summary>
        /// Pointer position at the previous drag step, relative to the first trace line, so each
        /// move shifts the value by only the new vertical distance.
        /// </summary>
        private Point lastMousePosition;

        private int startIndex;

        /// <summary>
        /// Window whose mouse events carry a drag when it is set through SetOwner; without it, the
        /// main window's splitter handlers are used.
        /// </summary>
        private CharacteristicWindow owner;

        /// <summary>
        /// Set from the main window's view mode; in comparison view the plot shows the comparison
        /// tune and the mouse handlers do nothing.
        /// </summary>
        private bool isComparisonView;

        /// <summary>
        /// In difference view the plot shows current minus comparison tune values and is read-only
        /// as well.
        /// </summary>
        private bool isDifferenceView;

        /// <summary>
        /// Tick lines and labels are kept across refreshes; BuildAxisTicks grows or trims these
        /// lists to match the tick count.
        /// </summary>
        private List<Line> xTickLines = new List<Line>();

        private List<Line> yTickLines = new List<Line>();

        private List<Label> yTickLabels = new List<Label>();

        /// <summary>
        /// Live-mode plot of one characteristic: a single trace over point numbers, backed by
        /// Baseline. An empty freqType selects the user's preferred unit for that name.
        /// </summary>
        public SpectrumPlot(CharacteristicData den, string opType, string freqType)
        {
            this.InitializeComponent();
            this.isLiveMode = true;
            this.graphType = opType;
            this.dataMode = DataMode.Y;
            this.SeriesName = den.Name;
            if (string.IsNullOrEmpty(freqType))
                this.unit = UnitConverter.Parse(MainWindow2.GetUserPreferences().GetPreferredUnit(den.Name), true);
            else
                this.unit = UnitConverter.Parse(freqType, true);

            this.startIndex = 0;
            // One column of PointCount rows, so a block copy with Baseline fills it row by row.
            this.data = new double[den.PointCount, 1];
            this.Baseline = new double[den.PointCount];
            // This array replaces the one allocated above; the block copies in RefreshData use its
            // length and that of data, so it should hold exactly PointCount values.
            this.Baseline = ChartHelper.GetValues(this.SeriesName, this.unit, null);

            // The first refresh passes true, which copies Baseline into data before drawing.
            this.InitializePlot();
        }

        /// <summary>
        /// Creates the plot of a characteristic editor's entry: one trace a row of the table
        /// over the first axis, in the entry's units and decimals; dragging a point writes the
        /// tune.
        /// </summary>
        public SpectrumPlot(ChartItem item, string contentId)
        {
            this.InitializeComponent();
            this.graphType = contentId;
            // In X mode, RefreshData reads data through ChartHelper on every refresh instead of
            // from Baseline.
            this.dataMode = DataMode.X;
            this.SeriesName = item.characteristicName;
            this.unit = UnitConverter.Parse(item.targetUnitStr, true);
            this.xAxisUnit = UnitConverter.Parse(item.primaryAxisUnitStr, true);
            this.yAxisUnit = UnitConverter.Parse(item.secondaryAxisUnitStr, true);
            // Each decimal count becomes a number format for the y ticks, the x ticks and the
            // legend texts.
            this.yLabelFormat = DecimalFormatter.ToFormatString(item.decimals);
            this.xLabelFormat = DecimalFormatter.ToFormatString(item.primaryAxisDecimals);
            this.traceLabelFormat = DecimalFormatter.ToFormatString(item.secondaryAxisDecimals);
            // The view mode is read once here; RefreshViewMode reads it again when it changes.
            this.isComparisonView = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison;
            this.isDifferenceView = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;
            this.InitializePlot();
        }

        /// <summary>
        /// Data bounds mapped to the edges of the plot area; minY and maxY are widened when equal,
        /// so the y scale never divides by zero.
        /// </summary>
        private double minX, maxX, minY, maxY;
        /// <summary>
        /// Tick values from the last BuildAxisTicks calls, one for each tick line and label.
        /// </summary>
        private double[] xTicks = null;
        private double[] yTicks = null;

        /// <summary>
        /// Right and bottom margins matching the 100 and 50 px that RenderSeries keeps free;
        /// IChartHost reports them as the minimum width and height.
        /// </summary>
        public double GetRightMargin() { return 100; }

        public double GetBottomMargin() { return 50; }

        /// <summary>
        /// Name as id
        /// </summary>
        public string GetSourceName()
        {
            // The content id or op type given to the constructor serves as the plot's name and
            // title.
            return this.graphType;
        }

        /// <summary>
        /// The name cannot be changed; the argument is ignored.
        /// </summary>
        public void SetSourceName(string sourceName)
        {
        }


        /// <summary>
        /// Start
        /// </summary>
        private void InitializePlot()
        {
            // Rendering again once loaded places the labels by ActualWidth and ActualHeight, which
            // are zero before WPF's first layout pass.
            this.Loaded += OnPlotLoaded;

            // First refresh: in live mode, true copies Baseline into data; in editor mode the flag
            // is not read.
            RequestRedraw(true);

            hoverMarker = FontHelper.CreateShape(
                FontHelper.ShapeKind.Circle,
                BrushFactory.CreateBrush(Colors.Red),
                10
            );

            // Hidden until the pointer comes within 10 px of a point.
            hoverMarker.Visibility = Visibility.Hidden;

            PlotCanvas.Children.Add(hoverMarker);
        }

        /// <summary>
        /// Loaded
        /// </summary>
        private void OnPlotLoaded(object sender, RoutedEventArgs e)
        {
            this.RenderSeries();
        }

        /// <summary>
        /// Re-reads the main window's view mode and refreshes, so the plot switches between tune,
        /// comparison and difference.
        /// </summary>
        public void RefreshViewMode()
        {
            isComparisonView = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison;
            isDifferenceView = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;

            this.RequestRedraw(false);
        }

        /// <summary>
        /// Get data name
        /// </summary>
        /// <returns></returns>
        public string[] GetDataNames() { return null; }

        /// <summary>
        /// Get history name
        /// </summary>
        /// <returns></returns>
        public string[] GetHistoryNames()
        {
            // The characteristic name is the only history key; the undo commit on mouse up uses
            // the same name.
            return new string[] { this.SeriesName };
        }

        /// <param name="bNoUpdatefXBuffer"></param>
        public void RequestRedraw(bool bNoUpdatefXBuffer)
        {
            // The flag is passed straight to RefreshData; false in live mode writes the plot back
            // into Baseline.
            this.RefreshData(bNoUpdatefXBuffer);
        }

        /// <summary>
        /// Maps every value to pixels and moves the lines, markers, ticks and tick labels; it
        /// computes no ranges, so RefreshData must have set the bounds and ticks.
        /// </summary>
        public void RenderSeries()
        {
            // The plot area is Width - 165 by Height - 60, so nothing is drawn below a width of
            // 175 or a height of 70.
            if (this.xPoints == null ||
                this.data == null ||
                this.Width - 65 - 100 < 10 ||
                this.Height - 50 - 10 < 10)
            {
                return;
            }

            int traceCount = this.data.GetLength(1);
            int xDataCount = this.data.GetLength(0);

            // Shapes are made once, sized by the data of the first render that gets this far;
            // later refreshes only move them.
            if (this.traceLines == null || this.pointMarkers == null)
            {
                this.traceLines = new Polyline[traceCount];
                this.pointMarkers = new Shape[traceCount, xDataCount];
                this.points = new Point[traceCount, xDataCount];

                this.legendLines = new Line[traceCount];
                this.legendMarkers = new Shape[traceCount];

                for (int i = 0; i < traceCount; i++)
                {
                    this.traceLines[i] = new Polyline();
                    this.traceLines[i].Stroke = BrushFactory.CreateBrush(this.traceColors[i % this.traceColors.Length]);
                    this.traceLines[i].StrokeThickness = 1;
                    this.traceLines[i].IsHitTestVisible = false;
                    this.PlotCanvas.Children.Add(this.traceLines[i]);
                    Canvas.SetLeft(this.traceLines[i], 65);
                    Canvas.SetTop(this.traceLines[i], 10);

                    // Marker colour index is (i + 1) / 6 + (i + 1) % 6, clamped to 0..5: trace 0
                    // gives 1 (blue), trace 5 gives 1 + 0 = 1, and trace 10 gives 1 + 5 = 6,
                    // clamped to 5 (gold).
                    var clr = BrushFactory.CreateBrush(this.traceColors[GraphLayoutHelper.Clamp((i + 1) / this.traceColors.Length + (i + 1) % this.traceColors.Length, 0, this.traceColors.Length - 1)]);

                    for (int j = 0; j < xDataCount; j++)
                    {
                        // The shape kind cycles with i % 4, so traces four apart share a shape.
                        this.pointMarkers[i, j] = FontHelper.CreateShape(
                            (FontHelper.ShapeKind)(i % 4),
                            clr,
                            3
                        );

                        this.pointMarkers[i, j].IsHitTestVisible = false;
                        this.PlotCanvas.Children.Add(this.pointMarkers[i, j]);
                    }

                    // Legend lines and markers exist only outside live mode; ResizeLayout sets
                    // their vertical positions.
                    if (!this.isLiveMode)
                    {
                        this.legendLines[i] = new Line();
                        this.legendLines[i].Stroke = this.traceLines[i].Stroke;
                        this.legendLines[i].X2 = 30;
                        this.legendLines[i].IsHitTestVisible = false;
                        this.PlotCanvas.Children.Add(this.legendLines[i]);
                        // Measured from the right, the 30 px legend line ends 50 px from the
                        // canvas's right edge.
                        Canvas.SetRight(this.legendLines[i], 50);

                        this.legendMarkers[i] = FontHelper.CreateShape(
                            (FontHelper.ShapeKind)(i % 4),
                            clr,
                            3
                        );

                        this.legendMarkers[i].IsHitTestVisible = false;
                        this.PlotCanvas.Children.Add(this.legendMarkers[i]);
                    }
                }
            }

            for (int i = 0; i < traceCount; i++)
            {
                this.traceLines[i].Width = this.Width - 65 - 100;
                this.traceLines[i].Height = this.Height - 50 - 10;

                this.traceLines[i].Points.Clear();
                for (int j = 0; j < this.data.GetLength(0); j++)
                {
                    // Example: with minX 1, maxX 11 and width 200, an x of 6 maps to 100; y is
                    // flipped, so with minY 0, maxY 10 and height 100, a value of 7.5 maps to 25
                    // from the top.
                    double x = (this.xPoints[j] - this.minX) / (this.maxX - this.minX) * this.traceLines[i].Width;
                    double y = (1 - (this.data[j, i] - this.minY) / (this.maxY - this.minY)) * this.traceLines[i].Height;

                    this.points[i, j] = new Point(x, y);
                    this.traceLines[i].Points.Add(this.points[i, j]);

                    // Markers are placed by their top-left corner at the point, shifted by the
                    // plot corner (65, 10).
                    Canvas.SetLeft(this.pointMarkers[i, j], 65 + x);
                    Canvas.SetTop(this.pointMarkers[i, j], 10 + y);
                }
            }

            // Tick lines and labels are indexed like xTicks, because BuildAxisTicks made the lists
            // the same length.
            for (int i = 0; i < this.xTicks.Length; i++)
            {
                // Same x mapping as the traces, using the first trace line's width, plus the 65 px
                // left margin.
                var x = 65 + (this.xTicks[i] - this.minX) / (this.maxX - this.minX) * this.traceLines[0].Width;

                this.xTickLines[i].X1 = x;
                this.xTickLines[i].X2 = x;
                // Each x tick hangs 7 px below the x axis at Height - 50.
                this.xTickLines[i].Y1 = this.Height - 50;
                this.xTickLines[i].Y2 = this.Height - 50 + 7;

                // Labels are centred under their ticks by half their measured width.
                Canvas.SetLeft(this.xTickLabels[i], x - this.xTickLabels[i].ActualWidth / 2d);
                Canvas.SetBottom(this.xTickLabels[i], 20);
            }

            // In this loop x holds a vertical position: 10 plus the flipped fraction of the plot
            // height. Each tick runs 7 px left from the y axis at 65.
            for (int i = 0; i < this.yTicks.Length; i++)
            {
                // A NaN position falls back to 0.
                var x = 10 + (1 - (this.yTicks[i] - this.minY) / (this.maxY - this.minY)) * this.traceLines[0].Height;

                this.yTickLines[i].X1 = 65 - 7;
                this.yTickLines[i].X2 = 65;
                this.yTickLines[i].Y1 = double.IsNaN(x) ? 0 : x;
                this.yTickLines[i].Y2 = double.IsNaN(x) ? 0 : x;

                // From the right edge: the 100 px margin, plus the plot width, plus 5 more, so the
                // right-aligned labels end just left of the y axis.
                Canvas.SetRight(this.yTickLabels[i], 100 + this.traceLines[0].Width + 5);
                Canvas.SetTop(this.yTickLabels[i], x - this.yTickLabels[i].ActualHeight / 2d);
                this.yTickLabels[i].HorizontalContentAlignment = HorizontalAlignment.Right;
            }
        }

        /// <summary>
        /// Labels of the x ticks, kept and resized the same way as the tick lines.
        /// </summary>
        List<Label> xTickLabels = new List<Label>();

        /// <summary>
        /// Make data about X axis
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="lines"></param>
        /// <param name="labels"></param>
        /// <param name="labelText"></param>
        /// <returns></returns>
        private double[] BuildAxisTicks(double xMin, double xMax, List<Line> lines, List<Label> labels, string labelText)
        {
            // A reversed range, such as the untouched minY of MaxValue and maxY of MinValue left
            // by empty data, yields no ticks.
            if (xMin > xMax)
                return new double[0];

            // The range is scaled by powers of ten into 1..20, and the exponent gives the tick
            // spacing; for 0..350 it is divided twice to 3.5, so ticks fall every 100.
            double xStep = xMax - xMin;

            int xStepIterator = 0;
            // A zero range, such as a single x point, skips scaling and keeps a spacing of 1.
            if (xStep != 0)
            {
                while (xStep > 20)
                {
                    xStep /= 10;
                    xStepIterator++;
                }

                while (xStep < 1)
                {
                    xStep *= 10;
                    xStepIterator--;
                }
            }
            

            double[] xValues;

            // Bounds measured in units of the spacing; the whole numbers between them become inner
            // ticks, and each end that is not whole adds an extra slot for the exact bound.
            double xFromStep = xMin / Math.Pow(10, xStepIterator);
            double xToStep = xMax / Math.Pow(10, xStepIterator);

            // For 0..350: floor(3.5) - ceil(0) + 1 = 4 inner ticks, plus one slot for 350 because
            // 3.5 is not whole, giving 0, 100, 200, 300, 350. For 1.5..4.2 the result is 1.5, 2,
            // 3, 4, 4.2.
            int xValueCount = (int)(Math.Floor(xToStep) - Math.Ceiling(xFromStep)) + 1;

            int xAddMin = 0, xAddMax = 0;
            if (Math.Ceiling(xFromStep) != xFromStep) xAddMin = 1;
            if (Math.Floor(xToStep) != xToStep) xAddMax = 1;

            int xValueCount2 = xValueCount + xAddMin + xAddMax;

            xValues = new double[xValueCount2];
            // The exact bounds take the first and last slots; when a bound is whole, the loop
            // rewrites that slot with the same value.
            xValues[0] = xMin;
            xValues[^1] = xMax;

            for (int i = xAddMin; i < xValueCount + xAddMin; i++)
            {
                int v = (int)Math.Ceiling(xFromStep) + (i - xAddMin);

                xValues[i] = v * Math.Pow(10, xStepIterator);
            }            

            // Surplus lines and labels are taken off the canvas as well as out of the list;
            // missing ones are added with the border brush.
            while (lines.Count > xValues.Length)
            {
                this.PlotCanvas.Children.Remove(lines[^1]);
                lines.RemoveAt(lines.Count - 1);
            }
            while (labels.Count > xValues.Length)
            {
                this.PlotCanvas.Children.Remove(labels[^1]);
                labels.RemoveAt(labels.Count - 1);
            }

            while (lines.Count < xValues.Length)
            {
                var l = new Line();
                l.Stroke = ThemeBrushes.BorderColor;
                l.StrokeThickness = 1;
                l.IsHitTestVisible = false;
                lines.Add(l);
                this.PlotCanvas.Children.Add(l);
            }
            while (labels.Count < xValues.Length)
            {
                var l = new Label();
                l.Foreground = ThemeBrushes.BorderColor;
                labels.Add(l);
                this.PlotCanvas.Children.Add(l);
            }

            // Without a format, the decimals follow the exponent as -xStepIterator + 1, which
            // gives 2 for a spacing of 0.1.
            if (string.IsNullOrEmpty(labelText))
                labelText = DecimalFormatter.GetFormat(-xStepIterator + 1);

            for (int i = 0; i < xValues.Length; i++)
            {
                labels[i].Content = xValues[i].ToString(labelText);
            }

            return xValues;
        }

        /// <summary>
        /// Update graph trace data and axes
        /// </summary>
        /// <param name="bNoUpdatefXBuffer">true=no update fX data, false=update fX data</param>
        public void RefreshData(object bNoUpdatefXBuffer)
        {
            // Any exception in loading, scaling or drawing is caught and dropped, leaving the
            // fields in whatever state they had reached.
            try
            {
                // X mode reads through ChartHelper and Y mode exchanges data with Baseline; both
                // then share the y range, ticks and render below.
                switch (this.dataMode)
                {
                    case DataMode.X:
                        {
                            bool bOk = false;
                            double[][] fGroup;

                            // Difference view: values of the current tune minus those of the
                            // comparison tune, using the x axis groups of the current tune.
                            if (this.isDifferenceView)
                            {
                                # region Difference between tune and comparison tune

                                int iPoint, FaultCount, pointsToBeAdded, xIndex;

                                double[,] fA;
                                bOk = ChartHelper.GetData(
                                    this.SeriesName,
                                    this.unit,
                                    this.xAxisUnit,
                                    this.yAxisUnit,
                                    out fA,
                                    out fGroup,
                                    MainWindow2.GetTune());

                                double[,] undoData;
                                double[][] undoFrequencies;

                                // The comparison tune is read even if the first read failed; both
                                // reads must succeed for bOk to be true.
                                bOk = bOk & ChartHelper.GetData(
                                    this.SeriesName,
                                    this.unit,
                                    this.xAxisUnit,
                                    this.yAxisUnit,
                                    out undoData,
                                    out undoFrequencies,
                                    MainWindow2.GetComparisonTune());

                                // Sizes come from the current tune's array, so the comparison
                                // array must be at least as large in each dimension, or the
                                // indexing throws and the catch ends the refresh.
                                pointsToBeAdded = fA.GetLength(0);
                                FaultCount = fA.GetLength(1);
                                double[,] difference = new double[pointsToBeAdded, FaultCount];

                                for (iPoint = 0; iPoint < pointsToBeAdded; iPoint++)
                                    for (xIndex = 0; xIndex < FaultCount; xIndex++)
                                        difference[iPoint, xIndex] = fA[iPoint, xIndex] - undoData[iPoint, xIndex];

                                this.data = difference;
                                
                                # endregion
                            }
                            else
                            {
                                # region Tune or comparison tune

                                // Comparison mode shows the comparison tune when one exists, and
                                // the current tune otherwise.
                                var uppp = MainWindow2.GetTune();
                                if (MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison &&
                                    MainWindow2.GetComparisonTune() != null)
                                    uppp = MainWindow2.GetComparisonTune();

                                // Reads straight into data, replacing any values a drag changed in
                                // memory; a drag keeps its change only through
                                // ChartHelper.SetValue.
                                bOk = ChartHelper.GetData(
                                    this.SeriesName,
                                    this.unit,
                                    this.xAxisUnit,
                                    this.yAxisUnit,
                                    out this.data, out fGroup, uppp);

                                # endregion
                            }


                            if (bOk)
                            {
                                // The first group gives the x positions; the range comes from its
                                // first and last entries rather than a scan, so it presumes
                                // ascending order.
                                if (fGroup.Length > 0)
                                {
                                    this.xPoints = fGroup[0];

                                    this.minX = this.xPoints[0];
                                    this.maxX = this.xPoints[this.xPoints.Length - 1];
                                }
                                else
                                {
                                    // Without any groups, the rows are numbered 1..n.
                                    this.xPoints = new double[this.data.GetLength(0)];
                                    for (int i = 0; i < this.xPoints.Length; i++)
                                        this.xPoints[i] = i + 1;

                                    this.minX = 1;
                                    this.maxX = this.xPoints.Length;
                                }

                                this.xTicks = this.BuildAxisTicks(this.minX, this.maxX, this.xTickLines, this.xTickLabels, this.xLabelFormat);

                                // A second group gives one value per trace, which is shown as that
                                // trace's legend text.
                                if (fGroup.Length > 1)
                                {
                                    this.traceValues = fGroup[1];

                                    // Legend labels are made once, one per data column, and pinned
                                    // to the right edge; ResizeLayout sets their tops.
                                    if (this.legendLabels == null)
                                    {
                                        this.legendLabels = new Label[this.data.GetLength(1)];
                                        for (int i = 0; i < this.data.GetLength(1); i++)
                                        {
                                            this.legendLabels[i] = new Label();
                                            this.legendLabels[i].Foreground = ThemeBrushes.ControlBrush;
                                            this.legendLabels[i].IsHitTestVisible = false;
                                            this.legendLabels[i].Width = 50;
                                            Canvas.SetRight(this.legendLabels[i], 0);
                                            this.PlotCanvas.Children.Add(this.legendLabels[i]);
                                        }
                                    }

                                    // One label per trace value, so there must be no more values
                                    // than data columns.
                                    for (int i = 0; i < this.traceValues.Length; i++)
                                    {
                                        this.legendLabels[i].Content = this.traceValues[i].ToString(this.traceLabelFormat);
                                    }
                                }
                            }
                        }
                        break;

                    case DataMode.Y:
                        // true copies Baseline into the single column of data and false copies
                        // data back into Baseline, at 8 bytes per double.
                        if ((bool)bNoUpdatefXBuffer)
                            Buffer.BlockCopy(this.Baseline, 0, this.data, 0, 8 * this.Baseline.GetLength(0));
                        else
                            Buffer.BlockCopy(this.data, 0, this.Baseline, 0, 8 * this.data.GetLength(0));
                        // Live mode numbers the rows 1..n; with 256 points the spacing is 100 and
                        // the ticks are 1, 100, 200, 256.
                        this.xPoints = new double[this.data.GetLength(0)];
                        for (int i = 0; i < this.xPoints.Length; i++)
                            this.xPoints[i] = i + 1;

                        this.xTicks = this.BuildAxisTicks(1, this.xPoints.Length, this.xTickLines, this.xTickLabels, this.xLabelFormat);

                        this.minX = 1;
                        this.maxX = this.xPoints.Length;
                        break;
                }
                
                // Starting from the opposite extremes lets the first value set both bounds; NaN
                // values fail every comparison and are skipped.
                this.minY = double.MaxValue;
                this.maxY = double.MinValue;

                for (int i = 0; i < this.data.GetLength(0); i++)
                {
                    for (int j = 0; j < this.data.GetLength(1); j++)
                    {
                        if (this.data[i, j] > this.maxY)
                            this.maxY = this.data[i, j];
                        if (this.data[i, j] < this.minY)
                            this.minY = this.data[i, j];
                    }
                }

                // A flat curve would give a zero range, so no point could be placed, grabbed or
                // dragged; the range is widened by 1 on each side.
                if (this.minY == this.maxY)
                {
                    this.minY -= 1;
                    this.maxY += 1;
                }

                // update Y step
                this.AxisTitleText.Text = Localizer.Get(2071176140) + this.unit.GetSymbol() + Localizer.Get(2071176132);

                // The y ticks use the widened range and the configured y format.
                this.yTicks = this.BuildAxisTicks(this.minY, this.maxY, this.yTickLines, this.yTickLabels, this.yLabelFormat);

                // Before the control has a usable size this returns without drawing; the Loaded
                // handler and ResizeLayout draw later.
                this.RenderSeries();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Mouse Down
        /// </summary>
        private void OnCanvasMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Comparison and difference views are read-only, so all mouse handling stops here.
            if (this.isComparisonView ||
                this.isDifferenceView)
                return;
            
            // The parent is focused even when the click misses every point.
            var win = FontHelper.FindParentControl(this);
            FontHelper.FocusControl(win);

            // Only a point found by the last hover test can be grabbed.
            if (this.hoverTrace < 0)
                return;

            if (this.hoverPoint >= 0 &&
                e.LeftButton == MouseButtonState.Pressed)
            {
                // The indices are checked against data because a refresh may have replaced it
                // since the hover test.
                if (this.hoverTrace >= 0 &&
                    this.hoverPoint >= 0 &&
                    this.hoverPoint < this.data.GetLength(0) &&
                    this.hoverTrace < this.data.GetLength(1))
                {
                    // Live mode saves the plot into Baseline. Editor mode writes the grabbed
                    // point's current value, passing true where each drag step passes false.
                    if (this.isLiveMode)
                    {
                        Buffer.BlockCopy(this.data, 0, this.Baseline, 0, 8 * this.Baseline.GetLength(0));
                    }
                    else
                    {
                        ChartHelper.SetValue(this.SeriesName, this.hoverPoint, this.hoverTrace, this.data[this.hoverPoint, this.hoverTrace], this.unit, true, null);
                    }
                }

                // The drag is measured from here, in the same coordinates as points.
                this.lastMousePosition = e.GetPosition(this.traceLines[0]);

                // Move and up are routed through the owner window, or through the main window's
                // splitter handlers, so a drag keeps working when the pointer leaves this canvas.
                // Mouse up and Unsubscribe remove these hooks.
                if (this.owner != null)
                {
                    this.owner.MouseMoved += this.OnCanvasMouseMove;
                    this.owner.MouseReleased += this.OnCanvasMouseUp;
                }
                else
                    MainWindow2.GetInstance().SetSplitterHandlers(
                    this.OnCanvasMouseMove,
                    this.OnCanvasMouseUp
                    );
            }
        }
        
        /// <summary>
        /// Mouse move
        /// </summary>
        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            if (this.isComparisonView ||
                this.isDifferenceView)
                return;

            // Without the left button the code finds the nearest point; with it, the code drags
            // the hovered point.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                var p1 = e.GetPosition(this.traceLines[0]);

                double m = double.MaxValue;
                this.hoverTrace = -1;
                this.hoverPoint = -1;
                // Every point of every trace is tested by straight-line pixel distance; on a tie,
                // the first trace and row found win.
                for (int i = 0; i < points.GetLength(0); i++)
                {
                    for (int j = 0; j < points.GetLength(1); j++)
                    {
                        var l = Point.Subtract(p1, this.points[i, j]).Length;

                        if (l < m)
                        {
                            m = l;
                            this.hoverTrace = i;
                            this.hoverPoint = j;
                        }
                    }
                }

                // A point counts as hovered only within 10 px; the marker is centred on it using
                // half its size, 5.
                if (m < 10)
                {
                    Canvas.SetLeft(this.hoverMarker, 65 + this.points[this.hoverTrace, this.hoverPoint].X - 5);
                    Canvas.SetTop(this.hoverMarker, 10 + this.points[this.hoverTrace, this.hoverPoint].Y - 5);
                    this.hoverMarker.Visibility = Visibility.Visible;
                }
                else
                {
                    this.hoverTrace = -1;
                    this.hoverPoint = -1;
                    this.hoverMarker.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (this.hoverTrace >= 0 &&
                    this.hoverPoint >= 0)
                {
                    // h is pixels per data unit: Height 160 gives a 100 px plot, and a range of
                    // 0..10 gives 10 px per unit, so moving down 20 px lowers the value by 2.
                    var h = (this.Height - 10 - 50) / (this.maxY - this.minY);
                    var p1 = e.GetPosition(this.traceLines[0]);
                    var s = (p1.Y - this.lastMousePosition.Y) / h;

                    // Screen y grows downward, hence the subtraction.
                    this.data[this.hoverPoint, this.hoverTrace] -= s;

                    // Editor mode writes each step through ChartHelper because the redraw below
                    // re-reads data from there; live mode's redraw copies data into Baseline
                    // instead.
                    if (this.dataMode == DataMode.X)
                        ChartHelper.SetValue(this.SeriesName, this.hoverPoint, this.hoverTrace, this.data[this.hoverPoint, this.hoverTrace], this.unit, false, null);

                    // Each step uses only the movement since the last one, because the redraw may
                    // rescale y and so change h between steps.
                    this.lastMousePosition = p1;

                    Canvas.SetLeft(this.hoverMarker, 65 + this.points[this.hoverTrace, this.hoverPoint].X - 5);
                    Canvas.SetTop(this.hoverMarker, 10 + this.points[this.hoverTrace, this.hoverPoint].Y - 5);
                    // With false, live mode writes data into Baseline before redrawing.
                    this.RequestRedraw(false);
                }
            }
        }

        /// <summary>
        /// Mouse up
        /// </summary>
        private void OnCanvasMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.isComparisonView ||
                this.isDifferenceView)
                return;

            // If a point is hovered at release, whether it was dragged or not, an undo step is
            // committed for this characteristic, with the flag true in live mode.
            if (this.hoverTrace >= 0)
            {
                if (this.hoverPoint >= 0)
                {
                    MainWindow2.GetLayout().GetUndoManager().Commit(
                        this.SeriesName,
                        dataMode == DataMode.Y
                        );
                }
            }

            // The owner's hooks cover a single drag, as the main window's do; the next mouse down
            // adds them again.
            if (this.owner != null)
            {
                this.owner.MouseMoved -= this.OnCanvasMouseMove;
                this.owner.MouseReleased -= this.OnCanvasMouseUp;
            }
        }
        
        /// <summary>
        /// Keeps the caller's array itself as Baseline, not a copy, then refreshes: true shows its
        /// values, and false writes the plot's values into that array.
        /// </summary>
        public void SetData(double[] prevValues, bool bSelect)
        {
            this.Baseline = prevValues;
            this.RefreshData(bSelect);
        }

        /// <summary>
        /// Only the last two arguments are used, as the control's Width and Height; SetBounds
        /// passes left and top as the first two.
        /// </summary>
        public void ResizeLayout(double ActualWidth, double ActualHeight, double ActualWidth_LineAxis, double ActualHeight_LineAxis)
        {
            try
            {
                this.Width = ActualWidth_LineAxis;
                this.Height = ActualHeight_LineAxis;
                this.YAxisLine.Y2 = ActualHeight_LineAxis - 50;
                this.XAxisLine.Y1 = ActualHeight_LineAxis - 50;
                this.XAxisLine.Y2 = ActualHeight_LineAxis - 50;
                // The x axis stops at the right margin: 20 px in live mode, which has no legend,
                // and 100 px otherwise.
                this.XAxisLine.X2 = ActualWidth_LineAxis - (isLiveMode ? 20 : 100);
                this.CaptionText.Width = ActualWidth_LineAxis - 65 - (isLiveMode ? 20 : 100);
                this.AxisTitleText.Width = ActualHeight_LineAxis - 50;
                Canvas.SetTop(this.AxisTitleText, ActualHeight_LineAxis - 50);
                if (this.legendLabels != null)
                {
                    // Legend rows are 15 px apart and centred vertically: Height 300 with 4 traces
                    // starts at 120, so rows sit at 120, 135, 150 and 165, each label 15 px above
                    // its line.
                    double top = (this.Height - this.legendLabels.Length * 15) / 2;
                    for (int i = 0; i < this.legendLabels.Length; i++)
                    {
                        // Lines and markers come from RenderSeries; if they do not exist yet, the
                        // exception is caught and the render below is skipped.
                        Canvas.SetTop(this.legendLines[i], top);
                        Canvas.SetTop(this.legendMarkers[i], top);
                        Canvas.SetTop(this.legendLabels[i], top - 15);
                        Canvas.SetLeft(this.legendMarkers[i], this.Width - 65);
                        top += 15;
                    }
                }

                // Redraws at the new size, since every position depends on Width and Height.
                this.RenderSeries();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Serialize returns this, so the plot stores no state of its own.
        /// </summary>
        public string GetDescription()
        {
            return string.Empty;
        }

        
        #region IChartHost
        /// <summary>
        /// Interface members forward to this class's own methods, several of which do nothing or
        /// return fixed values.
        /// </summary>
        public double GetMinimumHeight() => GetBottomMargin();
        public double GetMinimumWidth() => GetRightMargin();
        public string GetTitle() => GetSourceName();
        public void SetTitle(string title) => SetSourceName(title);
        /// <summary>
        /// Left and top land in the ignored first two parameters; width and height size the
        /// control.
        /// </summary>
        public void SetBounds(double left, double top, double width, double height) => ResizeLayout(left, top, width, height);
        /// <summary>
        /// In live mode the value is cast to bool, so a value that is not a bool makes the cast
        /// throw and the catch ends the refresh.
        /// </summary>
        public void SetChildValue(object value) => RefreshData(value);
        public string Serialize() => GetDescription();
        public string[] GetChildUnitNames() => GetDataNames();
        public string[] GetLabelKeys() => GetHistoryNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnValueChanged(args, value);
        public void Detach() => Unsubscribe();
        public void SetSelectedIndex(int index) => SetIndex(index);
        public void SetSelected(bool selected) => SetEnabled(selected);
        public HitTester.LayoutMode GetViewMode() => BXDataExportType();
        public void Reload(string first, string second) => ApplyOptions(first, second);
        #endregion

        /// <summary>
        /// Get trace target
        /// </summary>
        /// <returns></returns>
        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.Trace;
        }

        /// <summary>
        /// Key, text and gesture input is ignored by this plot.
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        public void OnValueChanged(GraphLayoutHelper.PointerArgs point, double dsp)
        {
        }

        /// <summary>
        /// Removes the Loaded handler and the drag hooks (the owner's events, or the main window's
        /// splitter handlers reset to null) so that nothing keeps calling into a discarded plot.
        /// </summary>
        public void Unsubscribe()
        {
            this.Loaded -= OnPlotLoaded;

            if (this.owner != null)
            {
                this.owner.MouseMoved -= this.OnCanvasMouseMove;
                this.owner.MouseReleased -= this.OnCanvasMouseUp;
            }
            else
                MainWindow2.GetInstance().SetSplitterHandlers(null, null);

            this.DataContext = null;
        }

        /// <summary>
        /// Index and selection changes are ignored.
        /// </summary>
        public void SetIndex(int points)
        {
        }

        public void SetEnabled(bool xMask)
        {
        }

        /// <param name="ptp"></param>
        public void SetOwner(CharacteristicWindow ptp)
        {
            // Mouse down picks owner or main window routing from this value, and mouse up removes
            // hooks from whichever owner is set at that moment, so set it before a drag starts.
            this.owner = ptp;
        }

        /// <returns></returns>
        public HitTester.LayoutMode BXDataExportType()
        {
            return HitTester.LayoutMode.TR;
        }

        /// <summary>
        /// The options are ignored.
        /// </summary>
        public void ApplyOptions(string bainstName = null, string xName = null)
        {
        }
    }
}
