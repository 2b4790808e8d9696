using System;

/// <summary>
/// Table helpers over characteristics.
/// </summary>
internal static class ChartHelper
{
    /// <summary>
    /// Reads a two-dimensional characteristic at (x, y), interpolating linearly between the
    /// breakpoints of its two axes and holding the edge values outside them.
    /// </summary>
    public static double aixr(CharacteristicBase table, double x, double y)
    {
        double[][] axes = table.GetAxes();
        double[,] values = (double[,])table.Value;
        int row = ChartHelper.Locate(axes[0], x, out double rowWeight);
        int column = ChartHelper.Locate(axes[1], y, out double columnWeight);
        int nextRow = Math.Min(row + 1, axes[0].Length - 1);
        int nextColumn = Math.Min(column + 1, axes[1].Length - 1);
        double top = values[row, column] * (1d - columnWeight) + values[row, nextColumn] * columnWeight;
        double bottom = values[nextRow, column] * (1d - columnWeight) + values[nextRow, nextColumn] * columnWeight;
        return top * (1d - rowWeight) + bottom * rowWeight;
    }

    private static int Locate(double[] axis, double value, out double weight)
    {
        weight = 0d;
        if (axis.Length < 2 || value <= axis[0])
        {
            return 0;
        }
        for (int i = 0; i < axis.Length - 1; i++)
        {
            if (value <= axis[i + 1])
            {
                weight = (value - axis[i]) / (axis[i + 1] - axis[i]);
                return i;
            }
        }
        return axis.Length - 1;
    }
}
