/*
 * Implements an HSV colour picker: a vertical hue strip is filled from the spectrum, and dragging
 * on it sets the hue, while dragging on the saturation grid sets saturation (horizontal) and value
 * (vertical). Each drag handler calls change(), which rebuilds the selected colour from Hue, alpha
 * and beta and repaints the preview. The Hit and lock_ flags tie a drag to the grid where it
 * started, and EndDrag releases them. A caller shows the window, then reads GetDialogResult and
 * GetSelectedColor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for ColorPickerWindow.xaml
    /// </summary>
    public sealed partial class ColorPickerWindow : Window
    {
        private Color color;
        /// <summary>
        /// True only after button1 closes the window; closing it any other way leaves it false.
        /// </summary>
        private bool _Closing;
        /// <summary>
        /// Hit is set while dragging on the hue grid and blocks saturation updates; lock_ does the
        /// reverse; EndDrag clears both.
        /// </summary>
        private bool Hit;
        private bool lock_;
        public RgbColor DefaultColor = new RgbColor();
        /// <summary>
        /// Hue in degrees, taken from the vertical position on the hue grid.
        /// </summary>
        private double Hue = 360.0;
        /// <summary>
        /// alpha is saturation from 0 to 1, and beta below is value from 0 to 1.
        /// </summary>
        private double alpha = 1.0;
        private double beta = 1.0;

        public ColorPickerWindow()
        {
            this._Closing = false;
            this.InitializeComponent();
            RgbColor[] array = HsvConverter.GetSpectrum();
            LinearGradientBrush fillBrush = new LinearGradientBrush();
            fillBrush.StartPoint = new Point(0.0, 0.0);
            fillBrush.EndPoint = new Point(0.0, 1.0);
            for (int i = 0; i < array.Length; i++)
            {
                // Stops are spaced 0.16 apart; for example, stop i = 3 sits at offset 0.48.
                GradientStop item = new GradientStop(array[i].ToColor(), (double)i * 0.16);
                fillBrush.GradientStops.Add(item);
            }
            hueGrid.Opacity = 1.0;
            hueGrid.Background = fillBrush;
            // The hue swatch starts at hue 0 with full saturation and value.
            hueStop.Color = HsvConverter.FromHsv(0.0, 1.0, 1.0).ToColor();
            // Starts at black with saturation and value 0, so a hue drag before any saturation
            // drag still yields black.
            color = Colors.Black;
            alpha = 0.0;
            beta = 0.0;
        }

        public Color GetSelectedColor()
        {
            return color;
        }

        public bool GetDialogResult()
        {
            return _Closing;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this._Closing = true;
            base.Close();
        }

        private void saturationGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && this.Hit == false)
            {
                this.lock_ = true;
                Point position = e.GetPosition(saturationGrid);
                this.alpha = position.X / saturationGrid.Width;
                // Y is inverted so the top is value 1; for example, a point halfway down gives
                // 0.5.
                this.beta = 1.0 - e.GetPosition(saturationGrid).Y / saturationGrid.Height;
                // The selector is placed from the window-relative position, shifted by fixed pixel
                // offsets.
                Canvas.SetLeft(selectorEllipse, e.GetPosition(null).X - 5.0);
                Canvas.SetTop(selectorEllipse, e.GetPosition(null).Y - 37.0);
                this.change();
            }
        }

        private void change()
        {
            RgbColor code = HsvConverter.FromHsv(this.Hue, this.alpha, this.beta);
            // Color.FromRgb yields an opaque colour built from the converted bytes.
            this.color = Color.FromRgb(code.GetRed(), code.GetGreen(), code.GetBlue());
            this.previewBrush.Color = GetSelectedColor();
        }

        private void hueGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && this.lock_ == false)
            {
                this.Hit = true;
                Point position = e.GetPosition(hueGrid);
                double y = position.Y;
                // Scales the position to degrees; for example, halfway down the grid gives Hue
                // 180.
                this.Hue = 360.0 * y / hueGrid.Height;
                this.hueStop.Color = HsvConverter.FromHsv(this.Hue, 1.0, 1.0).ToColor();
                Canvas.SetTop(hueSelector, y + 9.0);
                this.change();
            }
        }

        private void EndDrag(object sender, MouseButtonEventArgs e)
        {
            this.lock_ = false;
            this.Hit = false;
        }

        public sealed partial class RgbColor
        {
            private byte red;
            private byte green;
            private byte blue;

            /// <summary>
            /// The default colour is white.
            /// </summary>
            public RgbColor()
            {
                SetRed((byte)255);
                SetGreen((byte)255);
                SetBlue((byte)255);
            }

            public RgbColor(double r, double g, double b)
            {
                // Only the upper bound is checked; the byte cast drops fractions, so 200.7 becomes
                // 200.
                if (r > 255.0 || g > 255.0 || b > 255.0)
                {
                    throw new Exception("Color components must not exceed 255.");
                }
                SetRed((byte)r);
                SetGreen((byte)g);
                SetBlue((byte)b);
            }

            public byte GetRed() => red;

            public void SetRed(byte value) => red = value;

            public byte GetGreen() => green;

            public void SetGreen(byte value) => green = value;

            public byte GetBlue() => blue;

            public void SetBlue(byte value) => blue = value;

            public Color ToColor() => Color.FromRgb(red, green, blue);
        }
    }
}
