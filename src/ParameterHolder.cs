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

internal sealed class ParameterHolder : AdapterBase
{
	private readonly KeyReference keyReference;

	private readonly PairedTransform transform;

	public ParameterHolder(KeyReference reference, PairedTransform pairedTransform)
	{
		keyReference = reference ?? throw new ArgumentNullException(StringTable.Get(2071145152));
		// pairedTransform may be null.
		transform = pairedTransform;
	}
}
