using System;

namespace App.Charting
{
    /// <summary>
    /// Hue, saturation and value to RGB, for the colour picker.
    /// </summary>
    public static class HsvConverter
    {
        /// <summary>
        /// Hue in degrees (360 wraps to 0), saturation and value from 0 to 1.
        /// </summary>
        public static ColorPickerWindow.RgbColor FromHsv(double hue, double saturation, double value)
        {
            hue = ((hue % 360.0) + 360.0) % 360.0;
            saturation = Math.Clamp(saturation, 0.0, 1.0);
            value = Math.Clamp(value, 0.0, 1.0);
            double chroma = value * saturation;
            double x = chroma * (1.0 - Math.Abs(hue / 60.0 % 2.0 - 1.0));
            double m = value - chroma;
            double r, g, b;
            switch ((int)(hue / 60.0))
            {
                case 0: r = chroma; g = x; b = 0; break;
                case 1: r = x; g = chroma; b = 0; break;
                case 2: r = 0; g = chroma; b = x; break;
                case 3: r = 0; g = x; b = chroma; break;
                case 4: r = x; g = 0; b = chroma; break;
                default: r = chroma; g = 0; b = x; break;
            }
            return new ColorPickerWindow.RgbColor(Math.Round((r + m) * 255.0), Math.Round((g + m) * 255.0), Math.Round((b + m) * 255.0));
        }

        /// <summary>
        /// The hue band from red through yellow, green, cyan, blue and magenta back to red.
        /// </summary>
        public static ColorPickerWindow.RgbColor[] GetSpectrum()
        {
            var spectrum = new ColorPickerWindow.RgbColor[7];
            for (int i = 0; i < spectrum.Length; i++)
            {
                spectrum[i] = FromHsv(i * 60.0, 1.0, 1.0);
            }
            return spectrum;
        }
    }
}
