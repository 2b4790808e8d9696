using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// The value operations of the table, curve and gauge views, and the clamps of their layout.
    /// Table cells are addressed as values[x, y]: x the point along the first axis, y the row
    /// along the second.
    /// </summary>
    public static partial class GraphLayoutHelper
    {
        /// <summary>
        /// The views name some actions twice (the toolbar's SetValue is the table's Set); such
        /// names share one value.
        /// </summary>
        public enum PointerArgs
        {
            Increment,
            Add = Increment,
            AddValue = Increment,
            Decrement,
            Subtract = Decrement,
            Set,
            SetValue = Set,
            Multiply,
            MultiplyValue = Multiply,
            InterpolateAll,
            Interpolate = InterpolateAll,
            InterpolateBoth = InterpolateAll,
            InterpolateHorizontal,
            InterpolateVertical,
            Smooth,
            SmoothHorizontal,
            SmoothVertical,
            AddDecimal,
            IncreaseDecimals = AddDecimal,
            MoreDecimals = AddDecimal,
            RemoveDecimal,
            DecreaseDecimals = RemoveDecimal,
            FewerDecimals = RemoveDecimal,
            ZoomIn,
            ZoomOut,
            ArrowLeft,
            ArrowRight
        }

        public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));

        public static double Clamp(double value, double min, double max) => Math.Max(min, Math.Min(max, value));

        public static double waw(double value, double min, double max) => Clamp(value, min, max);

        /// <summary>The widest of three labels.</summary>
        public static double wax(double first, double second, double third) => Math.Max(first, Math.Max(second, third));

        /// <summary>
        /// Interpolates or smooths the given cells of the table in place and rounds what changed
        /// to the given decimals. Interpolation runs between the outermost chosen cells of each
        /// row (horizontal) or column (vertical), weighted by the axis values where they rise or
        /// fall strictly and by the cell index otherwise; both directions interpolate the rows
        /// at the top and bottom of the choice and then every column between them. Smoothing
        /// replaces each chosen cell by the mean of itself and its neighbours in the table, read
        /// before any of them changed.
        /// </summary>
        public static void ApplyAdjustment(IEnumerable<(int x, int y)> cells, double[,] values, double[] xAxis, double[] yAxis, PointerArgs adjustment, int decimals)
        {
            List<(int x, int y)> chosen = cells.Where(c => c.x >= 0 && c.y >= 0 && c.x < values.GetLength(0) && c.y < values.GetLength(1)).Distinct().ToList();
            if (chosen.Count == 0)
                return;
            double[,] before = (double[,])values.Clone();
            switch (adjustment)
            {
                case PointerArgs.InterpolateHorizontal:
                    foreach (IGrouping<int, (int x, int y)> row in chosen.GroupBy(c => c.y))
                        InterpolateRow(values, xAxis, row.Key, row.Min(c => c.x), row.Max(c => c.x));
                    break;
                case PointerArgs.InterpolateVertical:
                    foreach (IGrouping<int, (int x, int y)> column in chosen.GroupBy(c => c.x))
                        InterpolateColumn(values, yAxis, column.Key, column.Min(c => c.y), column.Max(c => c.y));
                    break;
                case PointerArgs.InterpolateAll:
                    {
                        int x0 = chosen.Min(c => c.x), x1 = chosen.Max(c => c.x);
                        int y0 = chosen.Min(c => c.y), y1 = chosen.Max(c => c.y);
                        InterpolateRow(values, xAxis, y0, x0, x1);
                        InterpolateRow(values, xAxis, y1, x0, x1);
                        for (int x = x0; x <= x1; x++)
                            InterpolateColumn(values, yAxis, x, y0, y1);
                        break;
                    }
                case PointerArgs.Smooth:
                case PointerArgs.SmoothHorizontal:
                case PointerArgs.SmoothVertical:
                    {
                        int reachX = adjustment == PointerArgs.SmoothVertical ? 0 : 1;
                        int reachY = adjustment == PointerArgs.SmoothHorizontal ? 0 : 1;
                        foreach ((int x, int y) in chosen)
                        {
                            double sum = 0;
                            int count = 0;
                            for (int i = Math.Max(0, x - reachX); i <= Math.Min(values.GetLength(0) - 1, x + reachX); i++)
                            {
                                for (int j = Math.Max(0, y - reachY); j <= Math.Min(values.GetLength(1) - 1, y + reachY); j++)
                                {
                                    sum += before[i, j];
                                    count++;
                                }
                            }
                            values[x, y] = sum / count;
                        }
                        break;
                    }
                default:
                    return;
            }
            for (int x = 0; x < values.GetLength(0); x++)
            {
                for (int y = 0; y < values.GetLength(1); y++)
                {
                    if (values[x, y] != before[x, y])
                        values[x, y] = Math.Round(values[x, y], Clamp(decimals, 0, 15), MidpointRounding.AwayFromZero);
                }
            }
        }

        private static void InterpolateRow(double[,] values, double[] axis, int y, int x0, int x1)
        {
            for (int x = x0 + 1; x < x1; x++)
                values[x, y] = values[x0, y] + (values[x1, y] - values[x0, y]) * Weight(axis, x0, x, x1);
        }

        private static void InterpolateColumn(double[,] values, double[] axis, int x, int y0, int y1)
        {
            for (int y = y0 + 1; y < y1; y++)
                values[x, y] = values[x, y0] + (values[x, y1] - values[x, y0]) * Weight(axis, y0, y, y1);
        }

        /// <summary>Where index lies between first and last, from 0 to 1.</summary>
        private static double Weight(double[] axis, int first, int index, int last)
        {
            if (axis != null && axis.Length > last)
            {
                bool monotonic = true;
                for (int i = first; i < last; i++)
                    monotonic &= Math.Sign(axis[i + 1] - axis[i]) == Math.Sign(axis[last] - axis[first]) && axis[i + 1] != axis[i];
                if (monotonic)
                    return (axis[index] - axis[first]) / (axis[last] - axis[first]);
            }
            return (double)(index - first) / (last - first);
        }
    }
}
