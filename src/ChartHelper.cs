using System;

/// <summary>
/// Table helpers over characteristics: interpolation, and reads and writes of a tune's
/// characteristics and axes for the charts and tables in the units they show. A null tune stands
/// for the main window's tune (CurrentTune).
/// </summary>
public static partial class ChartHelper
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

    /// <summary>
    /// Sets tune to the main window's tune when it is null (the windows' flavour fills this in).
    /// </summary>
    static partial void CurrentTune(ref Tune tune);

    private static Tune Resolve(Tune tune)
    {
        CurrentTune(ref tune);
        return tune;
    }

    private static double[] Convert(double[] values, string from, UnitDefinition to)
    {
        UnitDefinition source = UnitConverter.ParseUnit(from, false);
        double[] converted = new double[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            converted[i] = to == null || source == null ? values[i] : UnitConverter.ConvertValue(values[i], source, to);
        }
        return converted;
    }

    /// <summary>
    /// A characteristic's values as a table: a map as it is, a curve as one column, a single
    /// value as one cell.
    /// </summary>
    private static double[,] Table(object value)
    {
        if (value is double[,] map)
        {
            return (double[,])map.Clone();
        }
        if (value is double[] curve)
        {
            double[,] column = new double[curve.Length, 1];
            for (int i = 0; i < curve.Length; i++)
            {
                column[i, 0] = curve[i];
            }
            return column;
        }
        return new double[,] { { (double)value } };
    }

    private static double[,] Convert(double[,] values, string from, UnitDefinition to)
    {
        UnitDefinition source = UnitConverter.ParseUnit(from, false);
        double[,] converted = new double[values.GetLength(0), values.GetLength(1)];
        for (int i = 0; i < values.GetLength(0); i++)
        {
            for (int j = 0; j < values.GetLength(1); j++)
            {
                converted[i, j] = to == null || source == null ? values[i, j] : UnitConverter.ConvertValue(values[i, j], source, to);
            }
        }
        return converted;
    }

    private static bool Read(CharacteristicBase characteristic, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes)
    {
        values = null;
        axes = null;
        if (characteristic == null || characteristic.Value == null)
        {
            return false;
        }
        Characteristic2 definition = characteristic.GetDefinition();
        values = Convert(Table(characteristic.Value), characteristic.Unit, unit);
        double[][] points = characteristic.GetAxes();
        axes = new double[points.Length][];
        for (int i = 0; i < points.Length; i++)
        {
            string axisUnit = definition != null && i < definition.Axes.Count ? definition.Axes[i].Unit : null;
            axes[i] = Convert(points[i], axisUnit, i == 0 ? primaryAxisUnit : secondaryAxisUnit);
        }
        return true;
    }

    /// <summary>
    /// A characteristic's values (in unit) and axes (in the axis units) in the tune.
    /// </summary>
    public static bool GetData(string name, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes, Tune tune)
    {
        tune = Resolve(tune);
        return Read(tune?.GetParameter(name), unit, primaryAxisUnit, secondaryAxisUnit, out values, out axes);
    }

    public static bool ReadValues(string name, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes, Tune tune)
    {
        return GetData(name, unit, primaryAxisUnit, secondaryAxisUnit, out values, out axes, tune);
    }

    public static bool TryLoadMap(string name, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes, Tune tune)
    {
        return GetData(name, unit, primaryAxisUnit, secondaryAxisUnit, out values, out axes, tune);
    }

    /// <summary>
    /// The characteristic as the tune was loaded, before this session's changes (the reference
    /// the tables compare with).
    /// </summary>
    public static bool ReadReferenceValues(string name, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes, Tune tune)
    {
        tune = Resolve(tune);
        return Read(tune?.GetOriginalParameter(name), unit, primaryAxisUnit, secondaryAxisUnit, out values, out axes);
    }

    public static bool LoadBaseMap(string name, UnitDefinition unit, UnitDefinition primaryAxisUnit, UnitDefinition secondaryAxisUnit, out double[,] values, out double[][] axes, Tune tune)
    {
        return ReadReferenceValues(name, unit, primaryAxisUnit, secondaryAxisUnit, out values, out axes, tune);
    }

    /// <summary>
    /// A characteristic's values in unit as one row (a map row after row), or null.
    /// </summary>
    public static double[] GetValues(string name, UnitDefinition unit, Tune tune)
    {
        double[,] values;
        double[][] axes;
        if (!GetData(name, unit, null, null, out values, out axes, tune))
        {
            return null;
        }
        double[] row = new double[values.Length];
        System.Buffer.BlockCopy(values, 0, row, 0, row.Length * sizeof(double));
        return row;
    }

    /// <summary>
    /// An axis's breakpoints in unit, or null.
    /// </summary>
    public static double[] GetAxisValues(string axisName, UnitDefinition unit, Tune tune)
    {
        tune = Resolve(tune);
        CharacteristicData axis = tune?.GetAxis(axisName);
        double[] values = tune?.GetAxisValues(axisName);
        return axis == null || values == null ? null : Convert(values, axis.Unit, unit);
    }

    /// <summary>
    /// Writes a characteristic's values given in unit (a table, or one row for a curve or a map
    /// row after row), with undo and to the control unit while live tuning; a row under an axis's
    /// name is that axis's breakpoints (the axis views write theirs here).
    /// </summary>
    public static EcuErrors.EcuError WriteValues(string name, object values, UnitDefinition unit, Tune tune)
    {
        tune = Resolve(tune);
        CharacteristicBase characteristic = tune?.GetParameter(name);
        if (characteristic == null)
        {
            return values is double[] breakpoints && tune?.GetAxis(name) != null ? aixr(name, breakpoints, unit, tune) : EcuErrors.EcuError.CharacteristicNotFound;
        }
        double[,] table = values as double[,];
        double[] row = values as double[];
        double[,] current = Table(characteristic.Value);
        if (table == null && row != null && row.Length == current.Length)
        {
            table = new double[current.GetLength(0), current.GetLength(1)];
            System.Buffer.BlockCopy(row, 0, table, 0, row.Length * sizeof(double));
        }
        if (table == null || table.GetLength(0) != current.GetLength(0) || table.GetLength(1) != current.GetLength(1))
        {
            return EcuErrors.EcuError.MismatchedDataTypes;
        }
        UnitDefinition source = UnitConverter.ParseUnit(characteristic.Unit, false);
        double[,] stored = new double[table.GetLength(0), table.GetLength(1)];
        for (int i = 0; i < table.GetLength(0); i++)
        {
            for (int j = 0; j < table.GetLength(1); j++)
            {
                stored[i, j] = unit == null || source == null ? table[i, j] : UnitConverter.ConvertValue(table[i, j], unit, source);
            }
        }
        return Store(tune, characteristic, stored, true);
    }

    /// <summary>
    /// Writes one cell (point along the first axis, trace along the second) given in unit.
    /// recordUndo keeps the former value for undo (the end of a drag); while dragging it doesn't.
    /// </summary>
    public static EcuErrors.EcuError SetValue(string name, int point, int trace, double value, UnitDefinition unit, bool recordUndo, Tune tune)
    {
        tune = Resolve(tune);
        CharacteristicBase characteristic = tune?.GetParameter(name);
        if (characteristic == null)
        {
            return EcuErrors.EcuError.CharacteristicNotFound;
        }
        double[,] table = Table(characteristic.Value);
        if (point < 0 || trace < 0 || point >= table.GetLength(0) || trace >= table.GetLength(1))
        {
            return EcuErrors.EcuError.MismatchedDataTypes;
        }
        UnitDefinition source = UnitConverter.ParseUnit(characteristic.Unit, false);
        table[point, trace] = unit == null || source == null ? value : UnitConverter.ConvertValue(value, unit, source);
        return Store(tune, characteristic, table, recordUndo);
    }

    /// <summary>
    /// A single value of the tune in unit; NaN when the tune has no such characteristic.
    /// </summary>
    public static double aixr(string name, UnitDefinition unit, Tune tune)
    {
        double[] values = GetValues(name, unit, tune);
        return values == null || values.Length == 0 ? double.NaN : values[0];
    }

    /// <summary>
    /// Writes breakpoints given in unit: of the axis of that name, else the values of the
    /// characteristic of that name (WriteValues).
    /// </summary>
    public static EcuErrors.EcuError aixr(string name, double[] values, UnitDefinition unit, Tune tune)
    {
        tune = Resolve(tune);
        CharacteristicData axis = tune?.GetAxis(name);
        if (axis == null)
        {
            return WriteValues(name, values, unit, tune);
        }
        UnitDefinition source = UnitConverter.ParseUnit(axis.Unit, false);
        double[] stored = new double[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            stored[i] = unit == null || source == null ? values[i] : UnitConverter.ConvertValue(values[i], unit, source);
        }
        return tune.SetAxis(name, stored);
    }

    public static EcuErrors.EcuError aixr(string name, double[,] values, UnitDefinition unit, Tune tune)
    {
        return WriteValues(name, values, unit, tune);
    }

    private static EcuErrors.EcuError Store(Tune tune, CharacteristicBase characteristic, double[,] stored, bool recordUndo)
    {
        object value;
        if (characteristic.Value is double[,])
        {
            value = stored;
        }
        else if (characteristic.Value is double[])
        {
            double[] curve = new double[stored.GetLength(0)];
            for (int i = 0; i < curve.Length; i++)
            {
                curve[i] = stored[i, 0];
            }
            value = curve;
        }
        else
        {
            value = stored[0, 0];
        }
        return tune.SetCharacteristicValue(characteristic.Name, value, null, recordUndo, true, false);
    }
}
