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

internal sealed class AlgorithmProvider : AdapterBase
{
	private readonly DataNode algorithm;

	private readonly AdapterBase parameters;

	public static readonly DataNode DefaultSetA = ConstantTypes.TypeA;

	public static readonly DataNode DefaultSetB = ConstantTypes.TypeB;

	public static readonly DataNode DefaultSetC = ConstantTypes.TypeC;

	public static readonly DataNode DefaultSetD = ConstantsA.TypeD;

	public static readonly DataNode DefaultSetE = ConstantTypes.TypeE;

	public static readonly DataNode DefaultSetF = ConstantTypes.TypeF;

	public AlgorithmProvider(DataNode algorithmNode, AdapterBase algorithmParameters)
	{
		algorithm = algorithmNode ?? throw new ArgumentNullException(StringTable.Get(2071158914));
		// algorithmParameters may be null; only the algorithm node is required.
		parameters = algorithmParameters;
	}
}
