/*
 * Base for writers that own an output stream: subclasses bind a key or an identifier, supply a
 * stream and reset their state, and the constructor rejects a null stream.
 */
using System;
using System.IO;

internal abstract partial class StreamOwner : IDisposable
{
	private System.IO.Stream stream;
	protected abstract void Reset();
	public abstract void Bind(AdapterBase key);
	public abstract void Bind(CertificateIdentifier identifier);
	public abstract System.IO.Stream GetStream();
	protected StreamOwner(System.IO.Stream stream)
	{
		this.stream = (stream ?? throw new ArgumentNullException(StringTable.Get(2071167729)));
	}
	/// <summary>The stream the encoding is written to.</summary>
	protected System.IO.Stream OutStream => stream;

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>Finishes the output once; later calls do nothing.</summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing && stream != null)
		{
			// Reset runs while the stream is still set, so a subclass can still use OutStream
			// during it; only afterwards is the reference dropped.
			Reset();
			stream = null;
		}
	}
}
