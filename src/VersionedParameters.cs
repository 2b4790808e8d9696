using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

internal sealed class VersionedParameters : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly DataSource2 data;

	private readonly AdapterBase parameters;

	private readonly ChangeTracker tracker;

	public NumberWrapper Version => version;

	public VersionedParameters(int bitLength, Org.BouncyCastle.Math.BigInteger value, ChangeTracker changeTracker, AdapterBase adapter)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071146639));
		}
		// value must fit in bitLength bits.
		if (bitLength < value.GetBitLength())
		{
			throw new ArgumentException(StringTable.Get(2071146682), StringTable.Get(2071146661));
		}
		// Byte length rounds bits up, e.g. 256 bits gives 32 bytes and 257 bits gives 33.
		byte[] array = ByteSequence.ToFixedLength((bitLength + 7) / 8, value);
		// Both constructors always use NumberWrapper.Default; no caller-supplied version is taken.
		version = NumberWrapper.Default;
		data = new DefaultProvider(array);
		parameters = adapter;
		tracker = changeTracker;
	}

	public VersionedParameters(DataSource2 source, AdapterBase adapter, ChangeTracker changeTracker)
	{
		version = NumberWrapper.Default;
		data = source ?? throw new ArgumentNullException(StringTable.Get(2071146576));
		parameters = adapter;
		tracker = changeTracker;
	}
}
