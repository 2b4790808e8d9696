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

internal sealed partial class BufferedCipherStream : IHashCalculator, IDisposable
{
	private BufferedView cipher;

	private byte[] buffer;

	private readonly int firstLength;

	private readonly int secondLength;

	public BufferedCipherStream(BufferedView view)
	{
		if (view == null)
		{
			throw new ArgumentNullException();
		}
		// Only views that reject partial blocks are accepted, and the buffer holds exactly one
		// block.
		if (view.IsPartialBlockAllowed())
		{
			throw new NotSupportedException();
		}
		cipher = view;
		buffer = new byte[view.GetBlockSize()];
		firstLength = GetFirstLength();
		secondLength = GetSecondLength();
	}

	/// <summary>
	/// Nulling cipher makes a second Dispose a no-op.
	/// </summary>
	public void Dispose()
	{
		if (cipher != null)
		{
			cipher.Dispose();
			cipher = null;
		}
	}
}
