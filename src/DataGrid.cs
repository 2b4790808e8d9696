internal sealed partial class DataGrid<T0, T1> : MatrixBase<T0, T1, Quantity>
{
  public DataGrid(int rowCount, int columnCount) : base(rowCount, columnCount)
  {
  }

  public DataGrid(Quantity[,] values) : base(values)
  {
  }

  /// <inheritdoc />
  public override bool IsCompatible(MatrixBase<T0, T1, Quantity> other)
  {
    // A null argument throws instead of yielding false, so callers such as Subtract must pass a
    // grid.
    if (other == null) throw new System.ArgumentNullException();

    // Shapes must match in both dimensions; upper bounds are length minus one, so a 3x4 grid gives
    // bounds 2 and 3.
    if (Values.GetUpperBound(0) != other.Values.GetUpperBound(0) || Values.GetUpperBound(1) != other.Values.GetUpperBound(1))
      return false;
    // Units are read only from cell [0,0] of each grid, so both grids need at least one cell.
    IUnitProvider unit1 = Values[0, 0].Unit.GetUnitProvider();
    IUnitProvider unit2 = other.Values[0, 0].Unit.GetUnitProvider();
    // Two null providers count as matching; exactly one null is a mismatch.
    if ((unit1 == null && unit2 != null) || (unit1 != null && unit2 == null))
      return false;
    if (unit1 != null && !unit1.Equals(unit2))
      return false;
    if (!YAxis.IsCompatible(other.YAxis) || !XAxis.IsCompatible(other.XAxis))
      return false;
    return true;
  }

  public DataGrid<T0, T1> Subtract(DataGrid<T0, T1> b, int n)
  {
    // Incompatible grids throw; each cell difference then uses the unit-aware Quantity minus
    // operator.
    if (!IsCompatible(b))
      throw new System.ArgumentException();

    int i = 0;
    int j = 0;
    DataGrid<T0, T1> grid = new DataGrid<T0, T1>(Values.GetUpperBound(0) + 1, Values.GetUpperBound(1) + 1);
    for (i = 0; i <= Values.GetUpperBound(0); i++)
    {
      for (j = 0; j <= Values.GetUpperBound(1); j++)
      {
        grid.Values[i, j] = Values[i, j] - b.Values[i, j];
      }
    }

    // Axis points come from subtracting the axes with n passed through unchanged, then are copied
    // point by point into the new grid's axes.
    AxisVector<T1> current = YAxis.Subtract(b.YAxis, n);
    for (int k = 0; k < current.Points.Length; k++)
    {
      grid.YAxis.Points[k] = current.Points[k];
    }

    AxisVector<T0> current2 = XAxis.Subtract(b.XAxis, n);
    for (int l = 0; l < current2.Points.Length; l++)
    {
      grid.XAxis.Points[l] = current2.Points[l];
    }

    return grid;
  }

  public DataGrid<object, object> ToObjectGrid()
  {
    // Builds an object-typed grid from the same Values, then copies axis names, units, points and
    // Tag.
    DataGrid<object, object> grid = new DataGrid<object, object>(Values);
    grid.XAxis.Name = XAxis.Name;
    grid.XAxis.Unit = XAxis.Unit;
    for (int i = 0; i < XAxis.Points.Length; i++)
    {
      grid.XAxis.Points[i] = XAxis.Points[i];
    }

    grid.YAxis.Name = YAxis.Name;
    grid.YAxis.Unit = YAxis.Unit;
    for (int j = 0; j < YAxis.Points.Length; j++)
    {
      grid.YAxis.Points[j] = YAxis.Points[j];
    }

    grid.Tag = Tag;
    return grid;
  }
}
