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
