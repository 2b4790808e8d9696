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
