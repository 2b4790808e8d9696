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

internal sealed class AlgorithmParameters : AdapterBase
{
	private readonly DataNode algorithm;

	private readonly KeyParser parameters;

	public AlgorithmParameters(DataNode algorithmNode, KeyParser keyParser)
	{
		algorithm = algorithmNode ?? throw new ArgumentNullException(StringTable.Get(2071144489));
		parameters = keyParser ?? throw new ArgumentNullException(StringTable.Get(2071144484));
	}
}
