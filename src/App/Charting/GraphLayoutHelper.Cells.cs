using System.Collections.Generic;
using System.Linq;

namespace App.Charting
{
    public static partial class GraphLayoutHelper
    {
        /// <summary>The table view's cells: RangeEnd is the point (x), RangeStart the row (y).</summary>
        public static void ApplyAdjustment(List<ValueCell> cells, double[,] values, double[] xAxis, double[] yAxis, PointerArgs adjustment, int decimals)
        {
            ApplyAdjustment(cells.Where(c => c.RangeStart.HasValue && c.RangeEnd.HasValue).Select(c => (c.RangeEnd.Value, c.RangeStart.Value)), values, xAxis, yAxis, adjustment, decimals);
        }
    }
}
