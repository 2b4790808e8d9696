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

internal sealed class HashState5 : TableCipherBase
{
	public int GetBlockSize() => 16;
	private uint[] schedule = new uint[96];

	private uint[] hashState = new uint[8];

	private uint[] workBuffer = new uint[12];

	private bool initialized;

	private bool finalized;

	private static readonly uint[] RoundConstantsA;

	private static readonly uint[] RoundConstantsB;

	private static readonly uint[] InitialValuesA;

	private static readonly uint[] InitialValuesB;

	private static readonly uint[] InitialValuesC;
}
