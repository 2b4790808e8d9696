using System.Collections.Generic;

/// <summary>
/// The points of one axis of a matrix (rows or columns).
/// </summary>
internal sealed class AxisVector<T>
{
	public AxisVector(int length)
	{
		Values = new T[length];
	}

	public T[] Values { get; }

	public T[] Points => Values;

	public string Name { get; set; }

	public string Unit { get; set; }

	public bool IsCompatible(AxisVector<T> other)
	{
		return ValuesEqual(other);
	}

	/// <summary>
	/// The axis of the difference of two grids of n points an axis. Only equal axes can be
	/// subtracted, and their difference keeps their points, name and unit.
	/// </summary>
	public AxisVector<T> Subtract(AxisVector<T> other, int n)
	{
		if (!IsCompatible(other))
		{
			throw new System.ArgumentException();
		}
		AxisVector<T> result = new AxisVector<T>(Values.Length);
		Values.CopyTo(result.Values, 0);
		result.Name = Name;
		result.Unit = Unit;
		return result;
	}

	/// <summary>
	/// True when both axes hold the same points in the same order.
	/// </summary>
	public bool ValuesEqual(AxisVector<T> other)
	{
		if (other == null || other.Values.Length != Values.Length)
		{
			return false;
		}
		EqualityComparer<T> comparer = EqualityComparer<T>.Default;
		for (int i = 0; i < Values.Length; i++)
		{
			if (!comparer.Equals(Values[i], other.Values[i]))
			{
				return false;
			}
		}
		return true;
	}
}
