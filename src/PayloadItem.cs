/*
 * Holds an immutable name and value text pair with value equality; either part may be null, two
 * nulls compare equal, and null hashes as 0.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed partial class PayloadItem
{
	private readonly string _name;
	private readonly string _value;

	public PayloadItem(string name, string value)
	{
		_name = name;
		_value = value;
	}

	public string Name => _name;

	public string Value => _value;

	public override int GetHashCode()
	{
		// Weighting the value by 31 makes swapped name and value usually hash differently.
		return HashOf(_name) + 31 * HashOf(_value);
	}

	public override bool Equals(object obj)
	{
		if (obj == (object)this)
		{
			return true;
		}
		if (!(obj is PayloadItem other))
		{
			return false;
		}
		return object.Equals(_name, other._name) && object.Equals(_value, other._value);
	}

	public override string ToString()
	{
		return _name + StringTable.Get(2071155012) + _value;
	}

	/// <summary>
	/// The text's hash, 0 for null.
	/// </summary>
	private static int HashOf(string text)
	{
		return text == null ? 0 : text.GetHashCode();
	}
}
