using System.Globalization;
using System.Linq;
using App.Charting;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The table operations under the map and table editors: interpolate, smooth, the clipboard
/// cells that paste reads, and the number formats of the decimals buttons.
/// </summary>
public class TableEditingTests
{
    private static (int, int)[] Row(int y, params int[] xs) => xs.Select(x => (x, y)).ToArray();

    [Fact]
    public void HorizontalInterpolationFollowsTheAxisBetweenTheOuterCells()
    {
        double[,] values = { { 0, 100 }, { 7, 100 }, { 7, 100 }, { 30, 100 } };

        GraphLayoutHelper.ApplyAdjustment(Row(0, 0, 1, 2, 3), values, new double[] { 0, 10, 20, 60 }, null, GraphLayoutHelper.PointerArgs.InterpolateHorizontal, 1);

        Assert.Equal(new double[] { 0, 5, 10, 30 }, Enumerable.Range(0, 4).Select(x => values[x, 0]));
        Assert.All(Enumerable.Range(0, 4), x => Assert.Equal(100, values[x, 1]));
    }

    [Fact]
    public void InterpolationByIndexWhereTheAxisDoesNotRiseAndBothWaysFromTheCorners()
    {
        double[,] line = { { 0 }, { 9 }, { 9 }, { 9 }, { 40 } };
        GraphLayoutHelper.ApplyAdjustment(Row(0, 0, 4), line, new double[] { 0, 5, 5, 6, 8 }, null, GraphLayoutHelper.PointerArgs.InterpolateHorizontal, 2);
        Assert.Equal(new double[] { 0, 10, 20, 30, 40 }, Enumerable.Range(0, 5).Select(x => line[x, 0]));

        double[,] grid = { { 0, 5, 10 }, { 5, 5, 5 }, { 20, 5, 40 } };
        GraphLayoutHelper.ApplyAdjustment(new[] { (0, 0), (2, 2) }, grid, null, null, GraphLayoutHelper.PointerArgs.InterpolateBoth, 2);
        Assert.Equal(10, grid[1, 0]);
        Assert.Equal(25, grid[1, 2]);
        Assert.Equal(17.5, grid[1, 1]);
        Assert.Equal(5, grid[0, 1]);
    }

    [Fact]
    public void SmoothingAveragesNeighboursReadBeforeTheChangeAndRounds()
    {
        double[,] values = { { 0, 0, 0 }, { 0, 9, 0 }, { 0, 0, 1 } };

        GraphLayoutHelper.ApplyAdjustment(new[] { (1, 1), (0, 0) }, values, null, null, GraphLayoutHelper.PointerArgs.Smooth, 1);

        Assert.Equal(1.1, values[1, 1]);
        Assert.Equal(2.3, values[0, 0]);
        Assert.Equal(1, values[2, 2]);

        double[,] row = { { 3 }, { 0 }, { 6 } };
        GraphLayoutHelper.ApplyAdjustment(new[] { (1, 0) }, row, null, null, GraphLayoutHelper.PointerArgs.SmoothVertical, 2);
        Assert.Equal(0, row[1, 0]);
        GraphLayoutHelper.ApplyAdjustment(new[] { (1, 0) }, row, null, null, GraphLayoutHelper.PointerArgs.SmoothHorizontal, 2);
        Assert.Equal(3, row[1, 0]);
    }

    [Fact]
    public void CopiedCellsReadBackAsPointsAndRowsWithBlanksLeftEmpty()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        double?[,] cells = DecimalFormatter.ParseValues("1.5\t2\t\n\tx\t-3\r\n");

        Assert.Equal(3, cells.GetLength(0));
        Assert.Equal(2, cells.GetLength(1));
        Assert.Equal(1.5, cells[0, 0]);
        Assert.Equal(2, cells[1, 0]);
        Assert.Null(cells[2, 0]);
        Assert.Null(cells[0, 1]);
        Assert.Null(cells[1, 1]);
        Assert.Equal(-3, cells[2, 1]);
        Assert.Null(DecimalFormatter.ParseValues(" \n"));
    }

    [Theory]
    [InlineData(0, "0")]
    [InlineData(-1, "0")]
    [InlineData(3, "0.000")]
    public void DecimalsMakeFormatsThatCountBack(int decimals, string format)
    {
        Assert.Equal(format, DecimalFormatter.ToFormatString(decimals));
        Assert.Equal(System.Math.Max(decimals, 0), DecimalFormatter.GetDecimalCount(format));
    }
}
