using System;
using System.Windows.Media;

namespace App.Charting
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The same colour with its alpha set to the given opacity (0 transparent .. 1 opaque).
        /// </summary>
        public static Color WithOpacity(this Color color, double opacity)
        {
            color.A = (byte)Math.Round(Math.Clamp(opacity, 0.0, 1.0) * 255.0);
            return color;
        }
    }
}
