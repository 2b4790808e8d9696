using System;

namespace App.Charting
{
    /// <summary>Clamps and the step actions of the spin and zoom controls.</summary>
    public static class MathHelper
    {
        /// <summary>The toolbar's decimals and zoom steps, valued as the matching gesture.</summary>
        public enum AdjustAction
        {
            Increase = GraphLayoutHelper.PointerArgs.AddDecimal,
            Decrease = GraphLayoutHelper.PointerArgs.RemoveDecimal,
            ZoomIn = GraphLayoutHelper.PointerArgs.ZoomIn,
            ZoomOut = GraphLayoutHelper.PointerArgs.ZoomOut
        }

        public static double Clamp(double value, double min, double max) => Math.Max(min, Math.Min(max, value));

        /// <summary>The count of digits after the decimal point of a number, as it prints.</summary>
        public static int waw(double value)
        {
            string text = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            int point = text.IndexOf('.');
            return point < 0 || text.Contains('E') ? 0 : text.Length - point - 1;
        }
    }
}
