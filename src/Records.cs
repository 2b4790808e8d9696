using System;
using System.Collections.Generic;

internal sealed class SampleBuffer
{
	private readonly int _capacity;
	/// <summary>
	/// The array starts with 10 slots no matter what capacity is given.
	/// </summary>
	private SampleBuffer.Sample[] _samples = new SampleBuffer.Sample[10];
	/// <summary>
	/// Starting at MinValue means any real timestamp compares later.
	/// </summary>
	private DateTime _lastUpdate = DateTime.MinValue;

	public SampleBuffer(int capacity)
	{
		_capacity = capacity;
	}

	private struct Sample
	{
		public DateTime Time;
		public int Count;
		public double Value;
	}
}

internal sealed class WorkerItem
{
	private readonly SymbolTable[] _tables;

	internal WorkerItem(PoolSettings settings, int count)
	{
		// Each slot gets its own table built from the same settings; a count of zero gives an
		// empty array, and a negative count throws.
		_tables = new SymbolTable[count];
		for (int i = 0; i < count; i++)
		{
			_tables[i] = new SymbolTable(settings);
		}
	}
}
