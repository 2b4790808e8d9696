using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

/// <summary>
/// algorithms and secondarySource are required, but primarySource is stored as given and may be
/// null.
/// </summary>
internal sealed class ProviderSet : AdapterBase
{
	private readonly AlgorithmPair algorithms;

	private readonly DataSource2 primarySource;

	private readonly DataSource2 secondarySource;

	public ProviderSet(AlgorithmPair algorithms, DataSource2 primarySource, DataSource2 secondarySource)
	{
		if (algorithms == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071115056));
		}
		this.algorithms = algorithms;
		this.primarySource = primarySource;
		if (secondarySource == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071115055));
		}
		this.secondarySource = secondarySource;
	}
}
