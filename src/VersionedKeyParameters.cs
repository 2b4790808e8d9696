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

internal sealed class VersionedKeyParameters : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly KeyParser primaryKey;

	private readonly DecoratedProvider provider;

	private readonly KeyParser optionalKeyA;

	private readonly KeyParser optionalKeyB;

	private readonly KeyParser requiredKey;

	public NumberWrapper Version => version;

	public VersionedKeyParameters(NumberWrapper versionNumber, KeyParser primary, DecoratedProvider decoratedProvider, KeyParser firstOptional, KeyParser secondOptional, KeyParser required)
	{
		version = versionNumber ?? throw new ArgumentNullException(StringTable.Get(2071147457));
		primaryKey = primary ?? throw new ArgumentNullException(StringTable.Get(2071147516));
		provider = decoratedProvider ?? throw new ArgumentNullException(StringTable.Get(2071147499));
		// The two optional keys may be null; every other argument is required and checked in
		// declaration order.
		optionalKeyA = firstOptional;
		optionalKeyB = secondOptional;
		requiredKey = required ?? throw new ArgumentNullException(StringTable.Get(2071147494));
	}
}
