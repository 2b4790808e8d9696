/*
 * Presents a byte array as an int-indexed store whose index 0 sits at a fixed start position,
 * reading bytes as ints and writing ints back as bytes.
 */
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

internal sealed class OffsetByteBuffer : IIndexedStore
{
	private byte[] buffer;

	private readonly int offset;

	public OffsetByteBuffer(byte[] bytes, int start)
	{
		offset = start;
		buffer = bytes;
	}

	public int this[int index]
	{
		get
		{
			// With start 4, index 2 reads array element 6.
			return buffer[index + offset];
		}
		set
		{
			// The cast keeps only the low eight bits, so writing 300 stores 44.
			buffer[index + offset] = (byte)value;
		}
	}
}
