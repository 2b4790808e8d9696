/*
 * Draws one channel of a recording as a thinned polyline across the whole recording's time span.
 * It overlays a shaded playback range and a position line taken from the data logger, and turns
 * clicks, drags and wheel turns into calls on that logger. SetSamples posts DataSelected to the UI
 * context. DataSelected samples the values into _points and sets both ranges, then UpdateUi scales
 * _points to pixels and UpdateCursor places the overlays. _minY/_maxY hold the time span and
 * _yMin/_yMax hold the value span; UpdateCursor and MoveTimeSelectToPos both depend on the time
 * span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for HistoryChart.xaml
    /// </summary>
    public sealed partial class HistoryChart : UserControl
    {
        /// <summary>
        /// X is stored as a 0..1 fraction of the last sample's bbec and Y as the raw value, so
        /// UpdateUi can rescale them on every resize without resampling.
        /// </summary>
        private readonly List<Point> _points = new List<Point>();
        /// <summary>
        /// Time span: DataSelected sets it to 0 through the last sample's bbec, in the same unit as
        /// the data logger's times.
        /// </summary>
        private double _minY;
        private double _maxY = 1d;
        /// <summary>
        /// Value span used for vertical scaling. Its initial 0..1 lets UpdateUi run before any data
        /// arrives.
        /// </summary>
        private double _yMin;
        private double _yMax = 1d;

        /// <summary>
        /// Set when MoveTimeSelectToPos accepts a position. It is cleared on mouse up, or on any
        /// move with the left button released, so drags only continue while the button is down.
        /// </summary>
        private bool _isMouseHeld = false;

        #region Ui

        /// <summary>
        /// Redraws the existing points but moves the header line, playback range and position line
        /// to x = 0 and resets the time label.
        /// </summary>
        public void Reset()
        {
            this.UpdateUi();
            this.timeLabel.Content = Localizer.vqk(2071429898);
            this.headerLine.X2 = 0;
            this.playbackRange.Width = 0;
            this.positionLine.X1 = this.positionLine.X2 = 0;
        }

        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            try
            {
                this.plotArea.Width = e.NewSize.Width;
                // The curve's width excludes the time label's width, and that width is the pixel
                // scale for every X mapping here.
                this.curve.Width = e.NewSize.Width - this.timeLabel.Width;
                this.headerLine.X2 = e.NewSize.Width;
                this.UpdateUi();
                this.UpdateCursor();
            }
            catch (Exception)
            {
            }
            
        }

        private void DrawingCanvas_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Passing true ignores presses outside the curve's horizontal span, and the handlers
            // are only registered after the press.
            this.MoveTimeSelectToPos(e.GetPosition(this.curve), true);

            MainWindow2.GetContentView().ClosePreview();
            // MouseMove_Polyline and MouseUp_Polyline are only reachable through
            // SetSplitterHandlers, which is how drags and releases get back to this control.
            MainWindow2.GetInstance().SetSplitterHandlers(new MouseEventHandler(this.MouseMove_Polyline), new MouseButtonEventHandler(this.MouseUp_Polyline));
        }

        public void QueueRedraw()
        {
            // Posting lets non-UI threads request an update. RedrawCallback only moves the cursor
            // and leaves the curve as it is.
            MainWindow2.GetUiContext().Post(new SendOrPostCallback(this.RedrawCallback), null);
        }

        private void RedrawCallback(object state)
        {
            this.UpdateCursor();
        }

        public void UpdateCursor()
        {
            // A zero or negative time span would divide by zero or mirror the overlay, so nothing
            // is drawn.
            if (_minY >= _maxY) return;
            if (MainWindow2.GetDataLogger() == null) return;

            // Example: span 0..200, curve width 600, bmdd() 50, agsl() 100 and agsm() 75 give a
            // range from 150 to 300 pixels and a position line at 225, and the label shows 75
            // seconds.
            double minXscreen = (MainWindow2.GetDataLogger().bmdd() / (_maxY - _minY)) * this.curve.Width;
            double maxXscreen = (MainWindow2.GetDataLogger().agsl() / (_maxY - _minY)) * this.curve.Width;

            // corrected illimits
            if (minXscreen < 0) minXscreen = 0;
            if (maxXscreen > this.curve.Width) maxXscreen = this.curve.Width;
            // When clamping leaves an empty range, the method returns before any overlay is
            // touched, so the previous cursor stays on screen.
            if (maxXscreen <= minXscreen) return;

            double curXscreen = (MainWindow2.GetDataLogger().agsm() / (_maxY - _minY)) * this.curve.Width;

            if (curXscreen < 0) curXscreen = 0;
            if (curXscreen > this.curve.Width) curXscreen = this.curve.Width;

            Canvas.SetLeft(this.playbackRange, minXscreen);
            this.playbackRange.Width = maxXscreen - minXscreen;

            this.positionLine.X1 = this.positionLine.X2 = curXscreen;
            this.timeLabel.Content = TimeSpan.FromSeconds(MainWindow2.GetDataLogger().agsm()).ToString(Localizer.vqk(2071429945));
        }

        // Update the drawn values UI
        private void UpdateUi()
        {
            // Skipped when the value span is empty or inverted, which would divide by zero.
            if (_yMin >= _yMax) return;

            // make new values
            List<Point> newPoints = new List<Point>(_points.Count);
            foreach (Point p in _points)
            {
                // Y is inverted so larger values sit higher. Example: (0.5, 3) with a value span
                // of 0..6 on a 600 by 100 curve becomes (300, 50).
                newPoints.Add(new Point(p.X * this.curve.Width, (1d - ((p.Y - this._yMin) / (this._yMax - this._yMin))) * this.curve.Height));
            }

            // set the line
            this.curve.Points = new PointCollection(newPoints);
        }
        #endregion

        public HistoryChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Select the data
        /// </summary>
        private void DataSelected(List<SignalData> pts)
        {
            ChartData oCkCsvFile = MainWindow2.GetDataLogger().bmdc();
            this._points.Clear();

            // If there is no recieved data or no data points
            if (oCkCsvFile == null || !oCkCsvFile.ChannelIndex.ContainsKey(Localizer.vqk(2070992540)) || pts.Count < 2)
            {
                this.UpdateUi();
                return;
            }

            // use indices instead of IEnumerator, much much faster for large datasets
            int iStep = (int)(this.curve.Width / 3);

            // Aims at about one drawn sample per 3 pixels. Example: width 600 gives iStep 200, so
            // 10,000 samples give step 50. With fewer samples than iStep the division gives 0,
            // which becomes 1.
            int step = iStep > 0 ? (pts.Count / iStep) : 1; // number of points to look at for each pixel
            if (step <= 0) step = 1;

            // calculate the all points to display
            try
            {
                // Held while reading ChannelIndex and sample values, so it covers the whole
                // sampling pass.
                lock (oCkCsvFile.SyncRoot)
                {
                    // _yMin starts at 0, so the value span always includes zero. _yMax starts at
                    // double.MinValue, so the first sample sets it.
                    _minY = 0;
                    _maxY = pts[pts.Count - 1].bbec;
                    _yMax = double.MinValue;
                    _yMin = 0;

                    for (int i = 0; i < pts.Count; i += step)
                    {
                        if (oCkCsvFile.ChannelIndex.ContainsKey(Localizer.vqk(2070992540)))
                        {
                            object yVal = pts[i].bbee[oCkCsvFile.ChannelIndex[Localizer.vqk(2070992540)]];

                            // A non-double value returns from the method at once, skipping the
                            // redraw at the end. The points gathered so far remain in _points
                            // until the next UpdateUi.
                            if (yVal.GetType() != typeof(double))
                            {
                                return;
                            }

                            // Example: bbec 50 with a last bbec of 200 gives x = 0.25.
                            double x = pts[i].bbec / pts[pts.Count - 1].bbec;
                            double y = (double)yVal;

                            // determine yMin and yMax
                            if (y < _yMin) _yMin = y;
                            if (y > _yMax) _yMax = y;

                            _points.Add(new Point(x, y));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            this.UpdateUi(); // draw all the points that were calculated
            this.UpdateCursor(); // draw the location of the current point
        }

        public void SetSamples(List<SignalData> pts)
        {
            MainWindow2.GetUiContext().Post(delegate
            {
                this.DataSelected(pts);
            }, null);
        }

        /// <summary>
        /// Example: X 150 on a 600-pixel curve gives 0.25, and with a time span of 0..200 that
        /// sends 50 to agsn. Presses reject positions outside 0..1, while drags clamp them to the
        /// ends instead.
        /// </summary>
        private void MoveTimeSelectToPos(Point relativePos, bool excludePosOutsideBox)
        {
            if (MainWindow2.GetDataLogger() != null) // if there is a datasource loaded
            {
                // calculate a percentage based on where they clicked (0.0 to 1.0)
                double perc = relativePos.X / curve.Width;

                // exclude click outside the time select
                if (excludePosOutsideBox == true)
                {
                    if (perc < 0 || perc > 1) return;
                }

                // ensure that it's within [0.0, 1.0]
                if (perc < 0) perc = 0;
                if (perc > 1) perc = 1;

                _isMouseHeld = true;

                double secs = perc * (this._maxY - this._minY);

                // tell the controller to go to this time
                MainWindow2.GetDataLogger().agsn(secs);
            }
        }

        private void MouseMove_Polyline(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // on this drag
                if (_isMouseHeld)
                {
                    MoveTimeSelectToPos(e.GetPosition(this.curve), false);
                }
            }
            else
            {
                // Any move with the left button up ends the drag, including releases that
                // MouseUp_Polyline never received.
                _isMouseHeld = false;
            }
        }

        private void MouseUp_Polyline(object sender, MouseButtonEventArgs e)
        {
            _isMouseHeld = false;
        }

        private void DrawingCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (MainWindow2.GetDataLogger() == null) return;
            // The raw wheel Delta is passed through unscaled.
            MainWindow2.GetDataLogger().agso(e.Delta); // tell the controller to zoom by the amount of scroll
        }
    }
}
