/*
 * A two-dimensional grid of cells with a row axis and a column axis whose lengths match the grid's
 * dimensions at construction. It can be built from two axes, from counts, or around an existing
 * array, and each way rejects a dimension below one. IsCompatible tells whether another matrix has
 * the same shape and axis values and, for unit-valued cells, matching unit providers.
 */
using System;

internal class MatrixBase<TRow, TColumn, TCell>
{
	public readonly AxisVector<TRow> rows;

	public readonly AxisVector<TColumn> columns;

	public readonly TCell[,] cells;

	public bool IsDirty;

	/// <summary>
	/// Whatever the owner hangs on the matrix; copies keep the same reference.
	/// </summary>
	public object Tag;

	public TCell[,] Values => cells;

	public AxisVector<TRow> XAxis => rows;

	public AxisVector<TColumn> YAxis => columns;

	public MatrixBase(AxisVector<TRow> rowAxis, AxisVector<TColumn> columnAxis)
	{
		if (rowAxis == null || columnAxis == null)
		{
			throw new ArgumentNullException();
		}
		if (rowAxis.Values.Length < 1 || columnAxis.Values.Length < 1)
		{
			throw new ArgumentException();
		}
		rows = rowAxis;
		columns = columnAxis;
		cells = new TCell[rowAxis.Values.Length, columnAxis.Values.Length];
	}

	public MatrixBase(int rowCount, int columnCount)
	{
		if (rowCount < 1 || columnCount < 1)
		{
			throw new ArgumentException();
		}
		rows = new AxisVector<TRow>(rowCount);
		columns = new AxisVector<TColumn>(columnCount);
		cells = new TCell[rowCount, columnCount];
	}

	public MatrixBase(TCell[,] values)
	{
		if (values.GetUpperBound(0) < 0 || values.GetUpperBound(1) < 0)
		{
			throw new ArgumentException();
		}
		rows = new AxisVector<TRow>(values.GetUpperBound(0) + 1);
		columns = new AxisVector<TColumn>(values.GetUpperBound(1) + 1);
		// Uses the caller's array itself, not a copy.
		cells = values;
	}

	public virtual bool IsCompatible(MatrixBase<TRow, TColumn, TCell> other)
	{
		if (other == null)
		{
			throw new ArgumentNullException();
		}
		// Compares upper bounds, that is, each dimension's length minus one.
		if (cells.GetUpperBound(0) != other.cells.GetUpperBound(0) || cells.GetUpperBound(1) != other.cells.GetUpperBound(1))
		{
			return false;
		}
		// This applies only when TCell is exactly IUnitValue. Only cell [0,0] is compared, and it
		// exists because both dimensions are at least one.
		if (typeof(TCell) == typeof(IUnitValue))
		{
			IUnitProvider provider = ((IUnitValue)(object)cells[0, 0]).Unit.GetUnitProvider();
			IUnitProvider otherProvider = ((IUnitValue)(object)other.cells[0, 0]).Unit.GetUnitProvider();
			// A provider on only one side means incompatible; both providers being null passes.
			if ((provider == null && otherProvider != null) || (provider != null && otherProvider == null))
			{
				return false;
			}
			if (provider != null && !provider.Equals(otherProvider))
			{
				return false;
			}
		}
		if (!columns.ValuesEqual(other.columns) || !rows.ValuesEqual(other.rows))
		{
			return false;
		}
		return true;
	}
}
