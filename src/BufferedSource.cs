using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class BufferedSource : AdapterBase
{
	private readonly NumberWrapper _size;
	private readonly DataSource2 _source;

	public BufferedSource(int size)
	{
		_size = NumberWrapper.ValueOf(size);
		_source = DefaultSource;
	}

	public BufferedSource(int size, byte[] data)
	{
		_size = NumberWrapper.ValueOf(size);
		_source = DefaultProvider.FromBytes(data);
	}

	/// <summary>
	/// Static fields are set before any instance constructor runs, so DefaultSource is ready even
	/// though it is declared below the constructors.
	/// </summary>
	public static readonly NumberWrapper DefaultSize = NumberWrapper.ValueOf(512);
	public static readonly DataSource2 DefaultSource = DefaultProvider.Default;
}
