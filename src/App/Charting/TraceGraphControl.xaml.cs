using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for TraceGraphControl.xaml
    /// </summary>
    public sealed partial class TraceGraphControl : UserControl
    {
        private List<MeasurementSetting> channels;
        private Polyline[] lines;
        private CalibrationData calibration;
        private bool isCleared = true;
        /// <summary>
        /// -100000 marks "no time offset"; Clear restores the same value.
        /// </summary>
        private double timeOffset = -100000;
        private SignalData startPoint, endPoint; // time data
        private UnitDefinition[] abcChannelMaps, channelMaps; // map
        private int plotWidth, plotHeight;
        

        public TraceGraphControl(List<MeasurementSetting> DataLineChannelsList , UnitDefinition[] channelMaps, UnitDefinition[] abcChannelMaps)
        {
            this.channelMaps = channelMaps;
            this.abcChannelMaps = abcChannelMaps;

            this.InitializeComponent();

            this.channels = DataLineChannelsList;

            //make polylines, add to the canvas
            this.lines = new Polyline[DataLineChannelsList.Count];
            for (int i = 0; i < DataLineChannelsList.Count; i++)
            {
                this.lines[i] = new Polyline();
                this.lines[i].Stroke = DataLineChannelsList[i].color;
                this.lines[i].StrokeThickness = 1.2d;
                this.lines[i].IsHitTestVisible = false;
                this.DrawingCanvas.Children.Add(this.lines[i]);
            }

            this.DevLabel.Content = null;
        }

        /// <summary>
        /// The canvas the traces are drawn on. The constructor takes it out of this control (its
        /// content is cleared), so the owner places it on its own graph canvas and shifts it there.
        /// </summary>
        public Canvas bdus => DrawingCanvas;

        public bool IsCleared()
        {
            return isCleared;
        }

        private void SetCleared(bool value)
        {
            this.isCleared = value;
        }


        public double GetTimeOffset()
        {
            return timeOffset;
        }
        private void SetTimeOffset(double value)
        {
            this.timeOffset = value;
        }

        public CalibrationData GetCalibration()
        {
            return calibration;
        }

        private void SetCalibration(CalibrationData statsWindow)
        {
            this.calibration = statsWindow;
        }

        public void SetPlotSize(int width, int height)
        {
            this.plotWidth = width;
            this.plotHeight = height;

            this.DrawingCanvas.Width = width;
            this.DrawingCanvas.Height = height;

            this.Redraw();
        }

        public void Clear()
        {
            if (this.IsCleared())
            {
                return;
            }

            for (int i = 0; i < this.channels.Count; i++)
            {
                this.lines[i].Points.Clear();
            }

            this.SetCleared(true);
            this.SetCalibration(null);
            this.SetTimeOffset(-100000);
        }

        public bool ApplyCalibration(CalibrationData stats, SignalData dataPointStart, SignalData dataPointEnd)
        {
            bool timesDifferentStart = true;
            bool timesDifferentEnd = true;

            // Counts as unchanged when the same object, an equal time, or a null new start while
            // one is already held.
            if (this.startPoint == dataPointStart || ((dataPointStart != null && this.startPoint != null && dataPointStart.bbec == this.startPoint.bbec) || (dataPointStart == null && this.startPoint != null)))
            {
                timesDifferentStart = false;
            }

            if (this.endPoint == dataPointEnd || ((dataPointEnd != null && this.endPoint != null && dataPointEnd.bbec == this.endPoint.bbec) || (dataPointEnd == null && this.endPoint != null)))
            {
                timesDifferentEnd = false;
            }

            // && binds tighter than ||: skip if nothing changed, or if there are no points and the
            // graph is already empty.
            if (this.calibration == stats && !timesDifferentStart && !timesDifferentEnd || stats.aivf.Count == 0 && this.IsCleared())
            {
                return false; // no need to redraw, it hasnt changed
            }
            else
            {
                // Flag and points are set before Redraw, which reads them.
                this.SetCleared(false);

                // set the values
                this.startPoint = dataPointStart;
                this.endPoint = dataPointEnd;

                this.SetCalibration(stats);
                this.SetTimeOffset(stats.aivj);

                this.Redraw(); // recalculate the drawing
                return true;
            }
        }


        /// <summary>
        /// Given a data point, calculat the X,Y position on the canvas for a given channel, and add it to the polyline
        /// </summary>
        private void AddPoint(Polyline line, MeasurementSetting channelSettings, SignalData point, bool preferDefaultUnit, int channelIndex, UnitDefinition chanMap, UnitDefinition abcChanMap)
        {
            double value;
            if (preferDefaultUnit == true)
            {
                value = UnitConverter.abpj(point.bbeg[channelIndex], chanMap, abcChanMap);
            }
            else
            {
                value = UnitConverter.abpj(point.bbee[channelIndex], chanMap, abcChanMap);
            }

            // NaN conversions and flagged samples are skipped rather than plotted, leaving a
            // straight join across the gap.
            if (double.IsNaN(value)) return;

            if (point.bbef[channelIndex]==true) return;

            // posX is in graph pixels: the plot holds one point per 10 px of the graph.
            double posX = (point.bbec - this.GetCalibration().aivj) * this.plotWidth * 10d / this.GetCalibration().aivk;
            
            // posY is in pixels, clamped to the canvas height
            double posY = GraphLayoutHelper.waw((double)this.plotHeight - ((value - channelSettings.minRange) / (channelSettings.maxRange - channelSettings.minRange)) * (double)this.plotHeight, 0.0, this.plotHeight); // invert the Y axis 

            line.Points.Add(new Point(posX, posY));
        }

        private void Redraw()
        {
            if (this.GetCalibration() == null)
            {
                return;
            }

            for (int i = 0; i < this.channels.Count; i++)
            {
                // reset the points on the line
                this.lines[i].Points.Clear();

                bool preferDefaultUnit = MainWindow2.GetWorkspace().bmmh(this.channels[i].measurementName);
                int? channelIndex = MainWindow2.GetWorkspace().aizb(this.channels[i].measurementName, preferDefaultUnit); // null if the channel is not there
                // A channel missing from the workspace keeps an empty line instead of failing the
                // whole redraw.
                if(channelIndex == null) continue;



                // draw the start and end points if they have been selected as such
                if (this.startPoint != null)
                {
                    this.AddPoint(this.lines[i],
                    this.channels[i],
                    this.startPoint,
                    preferDefaultUnit, (int)channelIndex, this.channelMaps[i],
                    this.abcChannelMaps[i]);
                }

                // draw all the other selected points
                for (int j = 0; j < this.GetCalibration().aivf.Count; j++)
                {
                    this.AddPoint(this.lines[i],
                    this.channels[i],
                    this.GetCalibration().aivf[j],
                    preferDefaultUnit, (int)channelIndex, this.channelMaps[i],
                    this.abcChannelMaps[i]);
                }

                // draw the end points again. This way, if the times are the same, the point will show up as end, 
                // not the start. This makes it so that the first and last stat points always match the global start 
                // and end points. Looks a lot nicer.
                if (this.endPoint != null)
                {
                    this.AddPoint(this.lines[i],
                    this.channels[i],
                    this.endPoint,
                    preferDefaultUnit, (int)channelIndex, this.channelMaps[i],
                    this.abcChannelMaps[i]);
                }


            }
        }
    }
}
