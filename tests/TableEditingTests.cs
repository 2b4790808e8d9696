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

/// <summary>
/// A table edit reaching the tune: the view's values are read from the tune, changed and written
/// back, and the tune's undo takes the change back.
/// </summary>
public class TableEditingTuneTests : System.IDisposable
{
    private readonly string folder = System.IO.Directory.CreateTempSubdirectory("table-tests").FullName;

    public void Dispose()
    {
        System.IO.Directory.Delete(folder, true);
    }

    private Tune OpenTune()
    {
        string path = System.IO.Path.Combine(folder, "table.tune");
        System.IO.File.WriteAllText(path, """
        {
          "Format": "Default",
          "Properties": { "Name": "table", "Version": "1.2.0" },
          "Axes": [
            { "Name": "RpmAxis", "Address": 2147483712, "DataType": "UBYTE", "Factor": 100.0, "Values": [ 10.0, 20.0 ] },
            { "Name": "LoadAxis", "Address": 2147483720, "DataType": "UBYTE", "Values": [ 30.0, 60.0, 90.0 ] }
          ],
          "Characteristics": [
            { "Name": "Fuel", "Address": 2147483680, "DataType": "UWORD", "Factor": 0.1, "AxisNames": [ "RpmAxis", "LoadAxis" ],
              "Value": [ [ 1.0, 2.0, 3.0 ], [ 4.0, 5.0, 9.0 ] ] }
          ]
        }
        """);
        return new Tune(path, true);
    }

    [Fact]
    public void InterpolatedTableIsWrittenToTheTuneAndUndone()
    {
        Tune tune = OpenTune();
        Assert.True(ChartHelper.ReadValues("Fuel", null, null, null, out double[,] values, out double[][] axes, tune));
        double[,] original = (double[,])values.Clone();
        var all = Enumerable.Range(0, values.GetLength(0)).SelectMany(x => Enumerable.Range(0, values.GetLength(1)).Select(y => (x, y)));

        GraphLayoutHelper.ApplyAdjustment(all, values, axes?[0], axes?[1], GraphLayoutHelper.PointerArgs.InterpolateAll, 1);
        Assert.NotEqual(original, values);
        Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.WriteValues("Fuel", values, null, tune));

        Assert.True(ChartHelper.ReadValues("Fuel", null, null, null, out double[,] written, out _, tune));
        Assert.Equal(values, written);
        Assert.True(tune.CanUndo());
        Assert.Equal("Fuel", tune.Undo());
        Assert.True(ChartHelper.ReadValues("Fuel", null, null, null, out double[,] restored, out _, tune));
        Assert.Equal(original, restored);
    }

    [Fact]
    public void AxisViewWritesItsBreakpointsUnderTheAxisName()
    {
        Tune tune = OpenTune();

        Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.WriteValues("LoadAxis", new[] { 25.0, 50.0, 75.0 }, null, tune));

        Assert.Equal(new[] { 25.0, 50.0, 75.0 }, ChartHelper.GetAxisValues("LoadAxis", null, tune));
    }
}
