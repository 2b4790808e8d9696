using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal partial class BufferedTextReader : IDisposable
{
	private readonly TextReader reader;

	private readonly MemoryStream buffer;

	private readonly StreamWriter writer;

	private readonly Stack<int> markStack = new Stack<int>();

	public BufferedTextReader(TextReader reader)
		: base()
	{
		this.reader = reader ?? throw new ArgumentNullException(StringTable.Get(2071002060));
		// The writer writes into this in-memory buffer, not into the source reader.
		buffer = new MemoryStream();
		writer = new StreamWriter((Stream)buffer);
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>Closes the source reader and the replay buffer.</summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			writer.Dispose();
			buffer.Dispose();
			reader.Dispose();
		}
	}
}
