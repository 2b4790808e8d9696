/*
 * Declares a buffer of timed samples, each with a time, count and value, plus a capacity and a
 * last-update time starting at the minimum date.
 */
using System;
using System.Collections.Generic;

internal sealed class SampleBuffer
{
	private readonly int _capacity;
	/// <summary>
	/// Starts with room for 10 samples regardless of _capacity.
	/// </summary>
	private SampleBuffer.Sample[] _samples = new SampleBuffer.Sample[10];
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
