using System;
using System.Collections.Generic;

internal sealed class DeviceRecord
{
	private Guid _id;
	private string _name;
	private string _description;
	private string _owner;
	private bool _isActive;
	private string _notes;
	private DateTimeOffset _createdAt;
	private DateTimeOffset _updatedAt;
	private DateTimeOffset? _lastSeenAt;
	/// <summary>
	/// Every collection starts empty rather than null, so a new record can be added to at once.
	/// </summary>
	private ICollection<BinaryPayload> _payloads = new List<BinaryPayload>();
	private ICollection<Reading> _readings = new List<Reading>();
	private ICollection<ErrorRecord> _errors = new List<ErrorRecord>();
	private ICollection<NumericValue> _numericValues = new List<NumericValue>();
	private ICollection<TextValue4> _textValues = new List<TextValue4>();

	public DeviceRecord()
	{
	}
}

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
