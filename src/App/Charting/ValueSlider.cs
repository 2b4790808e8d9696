/*
 * A scrollbar-like control that keeps a position ratio and draws a thumb sized by the share of
 * content that is visible. SetRange and SetRatio set the state, and UpdateThumb turns it into
 * canvas positions. StepBy, KeepWithinView and mouse drags change the ratio and raise
 * ValueChanged. During a drag, move and release events come from the first registered target
 * window or control, or else from the main window's splitter handlers.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace App.Charting {
    /// <summary>
    /// Interaction logic for ValueSlider.xaml
    /// </summary>
    
    public sealed partial class ValueSlider : UserControl {
        /// <summary>
        /// The argument is the new ratio.
        /// </summary>
        public delegate void ValueChangedHandler(double p0);

        private Orientation orientation;
        /// <summary>
        /// The scroll position, from 0 at the start to 1 at the end, stored in ratio form so it
        /// stays valid when sizes change.
        /// </summary>
        private double ratio;
        private bool dragging;
        /// <summary>
        /// The pixel distance the thumb can move, which is the track length minus the thumb length;
        /// drag deltas are divided by it.
        /// </summary>
        private double travel;
        private double thumbLength;
        /// <summary>
        /// These start at 1.0 so that UpdateThumb does not return early before SetRange is called.
        /// </summary>
        private double totalSize = 1.0;
        private double visibleSize = 1.0;
        private Point lastMousePosition;
        private TuneComparisonWindow? comparisonWindow;
        private CharacteristicWindow? characteristicWindow;
        private HeatMapControl? heatMapControl;

        public ValueSlider() {
            InitializeComponent();
            // If no explicit Height is set, Height is NaN and UpdateThumb returns without laying
            // anything out; OnTrackSizeChanged lays out later.
            UpdateThumb(-1.0);
        }

        /// <summary>
        /// Raised by StepBy and by dragging, but not by SetRatio.
        /// </summary>
        public event ValueChangedHandler? ValueChanged;

        public Orientation Orientation {
            get {
                return orientation;
            }
            set {
                orientation = value;
                if (orientation == Orientation.Horizontal) {
                    // UpdateThumb always measures along Height, so horizontal use rotates the
                    // vertical layout instead of recomputing it.
                    rotateTransform.Angle = -90.0;
                } else {
                    rotateTransform.Angle = 0.0;
                }
            }
        }

        public double GetRatio() {
            return ratio;
        }

        public void SetRatio(double value) {
            ratio = value;
            UpdateThumb(-1.0);
        }

        public void SetMouseTarget(TuneComparisonWindow window) {
            comparisonWindow = window;
        }

        public void SetSecondaryTarget(CharacteristicWindow window) {
            characteristicWindow = window;
        }

        public void SetTertiaryTarget(HeatMapControl control) {
            heatMapControl = control;
        }

        /// <summary>
        /// A negative length means the control's Height is used. For example, a track of 200,
        /// visible 50, total 400 and ratio 0.4 give a thumb of 25, travel 175 and a top of 70.
        /// </summary>
        private void UpdateThumb(double length) {
            double trackLength = length;
            if (visibleSize <= 0.0 || totalSize <= 0.0) {
                return;
            }
            if (trackLength < 0.0) {
                trackLength = base.Height;
            }
            if (double.IsNaN(trackLength)) {
                return;
            }
            // The thumb has a 20-pixel minimum and is cut to a whole number, so it stays grabbable
            // for very large content.
            thumbLength = (int)Math.Max(trackLength * visibleSize / totalSize, 20.0);
            travel = trackLength - thumbLength;
            thumbRectangle.Height = thumbLength;
            double val = (trackLength - thumbLength) * ratio;
            Canvas.SetTop(thumbRectangle, val);
            Canvas.SetTop(decreaseButton, val);
            // The increase button is placed so that its bottom edge lines up with the bottom of
            // the thumb.
            Canvas.SetTop(increaseButton, val + thumbLength - increaseButton.ActualHeight);
        }

        public void SetRange(double visible, double total) {
            visibleSize = visible;
            totalSize = total;
            UpdateThumb(-1.0);
        }

        /// <summary>
        /// num is the content offset where the view starts. For example, with total 1000, visible
        /// 200 and ratio 0.5, num is 400; a start of 350 gives StepBy(-50), and the ratio becomes
        /// 0.5 - 50/800 = 0.4375.
        /// </summary>
        public void KeepWithinView(double start, double end) {
            double num = (totalSize - visibleSize) * ratio;
            if (num > start) {
                StepBy(start - num);
            } else if (num + visibleSize < end) {
                StepBy(end - num - visibleSize);
            }
        }

        private void OnTrackSizeChanged(object? sender, SizeChangedEventArgs e) {
            thumbRectangle.Width = e.NewSize.Width;
            decreaseButton.Width = e.NewSize.Width;
            increaseButton.Width = e.NewSize.Width;
            UpdateThumb(e.NewSize.Height);
        }

        public void StepBy(double p0) {
            // If less than one unit can be scrolled, the step is ignored, which also avoids
            // dividing by zero or a negative range.
            if (totalSize - visibleSize < 1.0) {
                return;
            }
            ratio = GraphLayoutHelper.waw(ratio + p0 / (totalSize - visibleSize), 0.0, 1.0);
            UpdateThumb(-1.0);
            ValueChanged?.Invoke(ratio);
        }

        private void OnDecreaseClick(object? sender, RoutedEventArgs e) {
        }

        private void OnIncreaseClick(object? sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// The move and release handlers are hooked on a wider surface so the drag keeps tracking
        /// after the pointer leaves the thumb; only the first non-null target is used.
        /// </summary>
        private void OnTrackMouseDown(object? sender, MouseButtonEventArgs e) {
            dragging = true;
            if (comparisonWindow != null) {
                comparisonWindow.MouseMoveHandler += new MouseEventHandler(OnTrackMouseMove);
                comparisonWindow.MouseUpHandler += new MouseButtonEventHandler(OnMouseUp);
            } else if (characteristicWindow != null) {
                characteristicWindow.MouseMoved += new MouseEventHandler(OnTrackMouseMove);
                characteristicWindow.MouseReleased += new MouseButtonEventHandler(OnMouseUp);
            } else if (heatMapControl != null) {
                heatMapControl.CellMouseMove += new MouseEventHandler(OnTrackMouseMove);
                heatMapControl.CellMouseUp += new MouseButtonEventHandler(OnMouseUp);
            } else {
                MainWindow2.GetInstance().SetSplitterHandlers(new MouseEventHandler(OnTrackMouseMove), new MouseButtonEventHandler(OnMouseUp));
            }
        }

        private void OnTrackMouseMove(object? sender, MouseEventArgs e) {
            if (dragging && travel > 0.0) {
                if (Orientation == Orientation.Vertical) {
                    Vector vector = e.MouseDevice.GetPosition(this) - lastMousePosition;
                    double y = vector.Y;
                    ratio = GraphLayoutHelper.waw(ratio + y / travel, 0.0, 1.0);
                } else {
                    Vector vector = e.MouseDevice.GetPosition(this) - lastMousePosition;
                    double x = vector.X;
                    ratio = GraphLayoutHelper.waw(ratio + x / travel, 0.0, 1.0);
                }
                UpdateThumb(-1.0);
                ValueChanged?.Invoke(ratio);
            }
            // This is updated on every move, dragging or not, so the next delta is measured from
            // here.
            lastMousePosition = e.MouseDevice.GetPosition(this);
        }

        private void OnMouseUp(object? sender, MouseButtonEventArgs e) {
            // Releasing any other button leaves the drag active and its handlers attached.
            if (e.ChangedButton != MouseButton.Left) {
                return;
            }
            dragging = false;
            // This follows the same order of choices as OnTrackMouseDown, so the same target that
            // was hooked is the one unhooked.
            if (comparisonWindow != null) {
                comparisonWindow.MouseMoveHandler -= new MouseEventHandler(OnTrackMouseMove);
                comparisonWindow.MouseUpHandler -= new MouseButtonEventHandler(OnMouseUp);
            } else if (characteristicWindow != null) {
                characteristicWindow.MouseMoved -= new MouseEventHandler(OnTrackMouseMove);
                characteristicWindow.MouseReleased -= new MouseButtonEventHandler(OnMouseUp);
            } else if (heatMapControl != null) {
                heatMapControl.CellMouseMove -= new MouseEventHandler(OnTrackMouseMove);
                heatMapControl.CellMouseUp -= new MouseButtonEventHandler(OnMouseUp);
            } else {
                MainWindow2.GetInstance().SetSplitterHandlers(null, null);
            }
        }
    }
}
