/*
 * Plots integer price samples as labelled vertical markers on a time axis, plus two small WPF
 * helpers: a converter that shows an element only when every bound flag is true, and a style
 * selector that styles separators apart from other items. Callers append samples with AddSample,
 * then call AddSampleAsync with a window end time and a span in microseconds. That call picks the
 * samples in the window and their nearest neighbours outside it. RefreshAsync then computes pixel
 * offsets and shape bands on pool threads and hands the shapes to the UI thread. There they are
 * drawn into one DrawingVisual, which is hosted on the plot canvas through a RenderState.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Interop;
using System.ComponentModel;
using System.Media;
using System.Threading.Tasks;

namespace App.Charting
{
    public sealed class VisibilityAllConverter : IMultiValueConverter
    {
        /// <summary>
        /// Values that are not bool are skipped by OfType, so an empty or all-non-bool array yields
        /// Visible; Hidden still reserves the element's layout space.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
            values.OfType<bool>().All(flag => flag) ? Visibility.Visible : Visibility.Hidden;
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }

    public sealed class SeparatorStyleSelector : StyleSelector
    {
        private Style _itemStyle;
        private Style _separatorStyle;
        public Style ItemStyle { get => _itemStyle; set => _itemStyle = value; }
        public Style SeparatorStyle { get => _separatorStyle; set => _separatorStyle = value; }
        /// <summary>
        /// Separator items get SeparatorStyle and every other item gets ItemStyle; an unset
        /// property returns null, which leaves the container on its default style.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container) =>
            item is Separator ? SeparatorStyle : ItemStyle;
    }

    public sealed partial class PriceChart : UserControl, INotifyPropertyChanged
    {
        private DateTime _referenceTime;

        private DrawingVisual _visual;
        private Pen _pen;
        
        private RenderState _renderState;

        private readonly List<KeyValuePair<DateTime, int>> _samples = new List<KeyValuePair<DateTime, int>>();

        private double _timeSpan = 100000d;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        public Brush PolyLineColor { get; } = Brushes.ForestGreen;

        public FontFamily FontFamily { get; } = new FontFamily("Segoe UI");

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // ProcessRenderMode is a process-wide setting, so it applies to every WPF window in
            // the application, not just this control.
            RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.Default;
            _pen = new Pen(PolyLineColor, 1);
            // A frozen pen cannot change afterwards, so Draw can reuse it for every marker; Draw
            // builds its own pen if the template has not been applied yet.
            _pen.Freeze();

            _renderState = new RenderState();
        }

        public PriceChart() : base()
        {
            InitializeComponent();

            // Binding to itself lets the XAML reach PolyLineColor and FontFamily directly.
            DataContext = this;
        }

        public void ResetSamples()
        {
            _samples.Clear();
            // The canvas keeps showing the old drawing until the next Draw swaps in this new
            // render state.
            _renderState = new RenderState();
        }

        /// <summary>
        /// Samples are appended unsorted and duplicate times are allowed; ordering is done later in
        /// ComputeDataPoints.
        /// </summary>
        public void AddSample(DateTime time, int price) => _samples.Add(new KeyValuePair<DateTime, int>(time, price));

        public async Task AddSampleAsync(DateTime time, double span)
        {
            // These two fields set the axis for the next refresh: the reference time is its zero
            // point and the span in microseconds sets its width.
            _referenceTime = time;
            _timeSpan = span;

            // The window is inclusive at both ends, e.g. time 10:00:00 with span 100000 keeps
            // samples from 09:59:59.9 to 10:00:00.
            List<KeyValuePair<DateTime, int>> visible = _samples.Where(sample => sample.Key <= time && sample.Key >= time.AddMicroseconds(-span)).ToList();

            if (visible.Count == 0)
            {
                DateTime? before = null;
                DateTime? after = null;

                // With nothing in the window, this finds the closest sample strictly before and
                // strictly after the time; a sample exactly at the time would already be in the
                // window.
                foreach (DateTime sampleTime in _samples.Select(sample => sample.Key).ToList())
                {
                    if (sampleTime < time)
                    {
                        if (!before.HasValue || sampleTime > before.Value)
                        {
                            before = sampleTime;
                        }
                    }
                    else if (sampleTime > time)
                    {
                        if (!after.HasValue || sampleTime < after.Value)
                        {
                            after = sampleTime;
                        }
                    }
                }

                // Only the real neighbours found on each side are added, so the list can hold
                // fewer than two entries when one or no neighbour exists.
                if (before.HasValue)
                {
                    // If several samples share the neighbour's time, FirstOrDefault takes the one
                    // added first.
                    visible.Add(_samples.FirstOrDefault(sample => sample.Key == before));
                }
                if (after.HasValue)
                {
                    visible.Add(_samples.FirstOrDefault(sample => sample.Key == after));
                }
            }
            else
            {
                // Start and end are the first and last window entries in the order the samples
                // were added.
                DateTime start = visible.First().Key;
                DateTime end = visible.Last().Key;

                KeyValuePair<DateTime, int> previous = _samples.Where(sample => sample.Key < start).OrderByDescending(sample => sample.Key).FirstOrDefault();
                KeyValuePair<DateTime, int> next = _samples.Where(sample => sample.Key > end).OrderBy(sample => sample.Key).FirstOrDefault();

                // When no earlier sample exists, FirstOrDefault returns a default pair whose Key
                // is default(DateTime), which this check skips.
                if (previous.Key != default(DateTime))
                {
                    visible.Insert(0, previous);
                }

                if (next.Key != default(DateTime))
                {
                    visible.Add(next);
                }
            }

            await RefreshAsync(visible);
        }

        private async Task RefreshAsync(List<KeyValuePair<DateTime, int>> samples)
        {
            // With no canvas or no samples the method returns early and leaves the previous
            // drawing on screen.
            if (PlotCanvas is null || samples.Count == 0)
            {
                return;
            }

            /* prep the shape data on another thread */
            List<LogSession> shapes = [];
            if (true)
            {
                // The canvas size is read here on the UI thread, because the pool threads below
                // must not touch the control's layout.
                RefreshContext context = new RefreshContext
                {
                    samples = samples,
                    chart = this,
                    resultPoints = new List<LogSession>(),
                    height = PlotCanvas.ActualHeight,
                    width = PlotCanvas.ActualWidth
                };

                TimeSpan duration = _referenceTime.AddMicroseconds(_timeSpan) - _referenceTime;
                // Scale is pixels per microsecond: a 500-pixel plot with a span of 100000 gives
                // 0.005, so a point 20000 microseconds after the reference lands at 100 pixels.
                context.scale = context.width / duration.TotalMicroseconds;
                context.dataPoints = new List<DataPoint>();

                // The two steps are awaited in turn because BuildShapes reads the data points that
                // ComputeDataPoints fills.
                await Task.Run(context.ComputeDataPoints);

                shapes = await Task.Run(context.BuildShapes);
            }

            /* output on UI thread */
            if (true)
            {
                await DispatchAsync(shapes);
            }
        }

        private async Task DispatchAsync(List<LogSession> shapes)
        {
            DispatchContext context = new DispatchContext
            {
                chart = this,
                points = shapes
            };

            // Draw creates visuals and changes the canvas's children, so it must run on the
            // application's dispatcher thread; awaiting it holds AddSampleAsync until the drawing
            // is done.
            await Application.Current.Dispatcher.InvokeAsync(context.Draw);
        }

        private struct DataPoint
        {
            private double _offset;
            private int _value;
            private bool _marked;

            public DataPoint(double offset, int value, bool marked)
            {
                _offset = offset;
                _value = value;
                _marked = marked;
            }

            public int Value
            {
                readonly get => _value;
                set => _value = value;
            }

            /// <summary>
            /// Pixels from the left edge of the plot.
            /// </summary>
            public readonly double Offset => _offset;

            /// <summary>
            /// The point lies within the plot's width.
            /// </summary>
            public readonly bool Marked => _marked;
        }

        private sealed partial class RefreshContext
        {
            public List<KeyValuePair<DateTime, int>> samples;
            public PriceChart chart;
            public double scale;
            public double width;
            public List<DataPoint> dataPoints;
            public double height;
            public List<LogSession> resultPoints;

            /// <summary>
            /// Places each sample on the time axis: its microseconds after the reference time
            /// times the scale, in time order. Runs off the UI thread.
            /// </summary>
            public void ComputeDataPoints()
            {
                DateTime reference = chart._referenceTime;
                foreach (KeyValuePair<DateTime, int> sample in samples.OrderBy(sample => sample.Key))
                {
                    // Samples before the reference time get negative offsets and are not marked,
                    // so no shape is built for them.
                    double offset = (sample.Key - reference).TotalMicroseconds * scale;
                    dataPoints.Add(new DataPoint(offset, sample.Value, offset >= 0.0 && offset <= width));
                }
            }

            /// <summary>
            /// One shape for each point within the plot; its band runs to the next point, or to
            /// the plot's right edge after the last one. Runs off the UI thread.
            /// </summary>
            public List<LogSession> BuildShapes()
            {
                for (int i = 0; i < dataPoints.Count; i++)
                {
                    if (!dataPoints[i].Marked)
                    {
                        continue;
                    }
                    // Each band is capped at the plot width. With offsets 100 and 300 on a
                    // 500-pixel plot, the bands are 100 to 300 (width 200) and 300 to 500 (width
                    // 200). A following unmarked point past the edge still closes the band at 500.
                    double end = i + 1 < dataPoints.Count ? Math.Min(dataPoints[i + 1].Offset, width) : width;
                    resultPoints.Add(new LogSession(dataPoints[i].Offset, end - dataPoints[i].Offset, height, dataPoints[i].Value));
                }
                return resultPoints;
            }
        }

        private sealed partial class DispatchContext
        {
            public PriceChart chart;
            public List<LogSession> points;

            /// <summary>
            /// Draws the shapes into a new visual, each a marker line over the plot's height
            /// labelled with its value, and shows it on the plot canvas in place of the last one.
            /// Runs on the UI thread.
            /// </summary>
            public void Draw()
            {
                Pen pen = chart._pen ?? new Pen(chart.PolyLineColor, 1);
                Typeface typeface = new Typeface(chart.FontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                // Taking the DPI from the chart keeps text sized for the monitor the control is
                // shown on.
                double pixelsPerDip = VisualTreeHelper.GetDpi(chart).PixelsPerDip;
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext context = visual.RenderOpen())
                {
                    foreach (LogSession shape in points)
                    {
                        context.DrawLine(pen, new Point(shape.X, 0.0), new Point(shape.X, shape.Height));
                        FormattedText text = new FormattedText(shape.Label, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, chart.FontSize, chart.PolyLineColor, pixelsPerDip);
                        // The label sits 2 pixels right of its marker and is centred vertically in
                        // the shape's height.
                        context.DrawText(text, new Point(shape.X + 2.0, (shape.Height - text.Height) / 2.0));
                    }
                }
                chart._visual = visual;
                // The render state is null if the template has never been applied, so one is
                // created here on first draw.
                chart._renderState ??= new RenderState();
                chart._renderState.SetChild(visual);
                // ResetSamples starts a new render state, which takes the old one's place here.
                if (!chart.PlotCanvas.Children.Contains(chart._renderState))
                {
                    chart.PlotCanvas.Children.Clear();
                    chart.PlotCanvas.Children.Add(chart._renderState);
                }
            }
        }
    }
}
