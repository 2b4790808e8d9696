/*
 * Projects each item of a source sequence through a selector, lazily, and formats sequences as
 * bracketed text. SelectEnumerable is both enumerable and enumerator: GetEnumerator hands out this
 * object when it is in state -2 on its creating thread, otherwise a fresh one in state 0, and
 * copies the public Source and Selector into the private fields used. States: 0 not started, 1
 * item ready, -3 source enumerator open, -1 running or finished, -2 disposed or not yet handed
 * out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

internal abstract partial class SelectIterators
{
	private sealed partial class SelectEnumerable<TSource, TResult> : IEnumerable<TResult>, IEnumerable, IEnumerator<TResult>, IEnumerator, IDisposable
	{
		private int state;

		private TResult currentValue;

		private int initialThreadId;

		private IEnumerable<TSource> source;

		public IEnumerable<TSource> Source;

		private Func<TSource, TResult> selector;

		public Func<TSource, TResult> Selector;

		private IEnumerator<TSource> enumerator;

		[DebuggerHidden]
		public SelectEnumerable(int state)
		{
			this.state = state;
			initialThreadId = Environment.CurrentManagedThreadId;
		}

		bool IEnumerator.MoveNext()
		{
			bool result = false;
			bool completed = false;
			try
			{
				// States 0 and 1 go on; any other state, such as after the end or after Dispose,
				// returns false.
				int current = state;
				if (current == 0)
				{
					state = -1;
					enumerator = source.GetEnumerator();
					state = -3;
				}
				else if (current == 1)
				{
					state = -3;
				}
				else
				{
					result = false;
					completed = true;
					return result;
				}
				if (enumerator.MoveNext())
				{
					TSource item = enumerator.Current;
					currentValue = selector(item);
					state = 1;
					result = true;
					completed = true;
					return result;
				}
				// End of source: the enumerator is released here and state left at -1, so a later
				// Dispose does not release it again.
				DisposeEnumerator();
				enumerator = null;
				result = false;
				completed = true;
			}
			finally
			{
				// An exception from the source or the selector leaves completed false, so Dispose
				// releases the source enumerator before the exception propagates.
				if (!completed)
				{
					((IDisposable)this).Dispose();
				}
			}
			return result;
		}

		[DebuggerHidden]
		void IDisposable.Dispose()
		{
			// Releases the source enumerator while one is open; afterwards the iterator is done.
			if (state == -3 || state == 1)
			{
				DisposeEnumerator();
			}
			enumerator = null;
			state = -2;
		}

		private void DisposeEnumerator()
		{
			state = -1;
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}

		TResult IEnumerator<TResult>.Current
		{
			[DebuggerHidden]
			get
			{
				return currentValue;
			}
		}

		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return currentValue;
			}
		}

		[DebuggerHidden]
		IEnumerator<TResult> IEnumerable<TResult>.GetEnumerator()
		{
			SelectIterators.SelectEnumerable<TSource, TResult> result;
			if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
			{
				state = 0;
				result = this;
			}
			else
			{
				result = new SelectIterators.SelectEnumerable<TSource, TResult>(0);
			}
			result.source = Source;
			result.selector = Selector;
			return result;
		}

		[DebuggerHidden]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<TResult>)this).GetEnumerator();
		}
	}

	/// <summary>
	/// The items as text: "[a, b, c]", null items written as "null".
	/// </summary>
	public static string ToCollectionString<T>(IEnumerable<T> items)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder("[");
		foreach (T item in items)
		{
			// Length above 1 is taken to mean an item was already written; empty input gives "[]".
			if (sb.Length > 1)
			{
				sb.Append(", ");
			}
			sb.Append(item == null ? "null" : item.ToString());
		}
		return sb.Append(']').ToString();
	}
}
