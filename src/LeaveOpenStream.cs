using System;
using System.IO;

internal partial class LeaveOpenStream : ForwardingStream2
{
	private readonly bool _leaveOpen;

	protected internal LeaveOpenStream(Stream stream, bool leaveOpen) : base(stream)
	{
		// Only writable streams are accepted.
		if (!stream.CanWrite)
			throw new ArgumentException(StringTable.vqk(2071170604), StringTable.vqk(2071171009));
		_leaveOpen = leaveOpen;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			this.srf();

		// When leaving the stream open, zbu runs instead of the base Dispose.
		if (_leaveOpen)
		{
			zbu(disposing);
			return;
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Writes out anything held back before the stream closes. This stream writes straight
	/// through, so nothing is held back here.
	/// </summary>
	internal virtual void srf()
	{
	}
}
