/*
 * Read-only IList base: subclasses supply lookup, counting, copying and enumeration, and the
 * indexer reads through ItemAt. Every mutating member, including the indexer's setter, throws
 * NotSupportedException, and IsReadOnly is true. The non-generic enumerator forwards to the
 * generic one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal abstract class ListBase<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable
{
	public abstract bool Contains(T item);

	public abstract void CopyTo(T[] array, int arrayIndex);

	public abstract int Count { get; }

	public abstract IEnumerator<T> GetEnumerator();

	public abstract int IndexOf(T item);

	/// <summary>
	/// The indexer passes the index on unchecked, so any range check belongs here.
	/// </summary>
	protected abstract T ItemAt(int index);

	public T this[int index]
	{
		get
		{
			return ItemAt(index);
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public bool IsReadOnly => true;

	public void Add(T item)
	{
		throw new NotSupportedException();
	}

	public void Clear()
	{
		throw new NotSupportedException();
	}

	public void Insert(int index, T item)
	{
		throw new NotSupportedException();
	}

	public bool Remove(T item)
	{
		throw new NotSupportedException();
	}

	public void RemoveAt(int index)
	{
		throw new NotSupportedException();
	}
}
