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

internal sealed class KeyPairParameters : AdapterBase
{
	private readonly EnvelopeRecipient recipient;

	private readonly DataSource2 source;

	private readonly NumberWrapper version;

	public KeyPairParameters(EnvelopeRecipient envelopeRecipient, byte[] data, int versionNumber)
	{
		recipient = envelopeRecipient ?? throw new ArgumentNullException(StringTable.Get(2071148494));
		source = DefaultProvider.FromBytes(data);
		version = NumberWrapper.FromValue(versionNumber);
	}

	public KeyPairParameters(EnvelopeRecipient envelopeRecipient, DataSource2 dataSource, NumberWrapper versionNumber)
	{
		if (envelopeRecipient == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148485));
		}
		if (dataSource == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148528));
		}
		if (versionNumber == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071148527));
		}
		recipient = envelopeRecipient;
		source = dataSource;
		version = versionNumber;
	}
}
