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

	/// <summary>Total encoded length of the given elements.</summary>
	internal static int ComputeLength(IConfigurable[] elements)
	{
		int total = 0;
		foreach (IConfigurable element in elements)
			total += element.GetLength();
		return total;
	}

	/// <summary>
	/// Length of a definite-length encoding: identifier octets for the tag number, length
	/// octets, then the contents.
	/// </summary>
	internal static int GetEncodedLength(int tagNo, int contentsLength)
	{
		int identifierLength = 1;
		if (tagNo >= 31)
		{
			identifierLength = 2;
			while ((tagNo >>= 7) > 0)
				identifierLength++;
		}
		int lengthLength = 1;
		if (contentsLength >= 128)
		{
			lengthLength = 2;
			for (int rest = contentsLength; (rest >>= 8) > 0;)
				lengthLength++;
		}
		return identifierLength + lengthLength + contentsLength;
	}
}
