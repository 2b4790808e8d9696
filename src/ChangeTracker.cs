using System;

internal class ChangeTracker : Binary, gp, IPosition
{
	internal static readonly byte[] EmptyBytes = new byte[] { 0 };
	private static readonly char[] Characters;
	internal readonly byte[] Encoded;

	/// <summary>
	/// Encoded form: the first byte counts the unused pad bits (0 to 7), followed by the data
	/// bytes.
	/// </summary>
	public ChangeTracker(byte data, int padBits)
	{
		if (padBits > 7 || padBits < 0)
			throw new ArgumentException(StringTable.vqk(2071183455), StringTable.vqk(2071183698));

		Encoded = new byte[] { (byte)padBits, data };
	}

	public ChangeTracker(byte[] data, int padBits)
	{
		if (data == null)
			throw new ArgumentNullException(StringTable.vqk(2071183689));
		if (padBits < 0 || padBits > 7)
			throw new ArgumentException(StringTable.vqk(2071183684), StringTable.vqk(2071183642));
		// With no data there are no bits to pad, so padBits must be 0.
		if (data.Length == 0 && padBits != 0)
			throw new ArgumentException(StringTable.vqk(2071183633));

		Encoded = ArrayHelper.ubu(data, (byte)padBits);
	}

	/// <summary>
	/// Whole bytes, no pad bits.
	/// </summary>
	public ChangeTracker(byte[] data)
		: this(data, 0)
	{
	}

	/// <summary>
	/// An empty bit string, for subclasses that set no bits.
	/// </summary>
	protected ChangeTracker()
		: this(0)
	{
	}

	public ChangeTracker(ReadOnlySpan<byte> data)
		: this(data.ToArray(), 0)
	{
	}

	/// <summary>
	/// The DER encoding of the object, as whole bytes.
	/// </summary>
	public ChangeTracker(AdapterBase obj)
		: this(obj.GetEncoded(), 0)
	{
	}

	/// <summary>
	/// Up to the first four bytes as an int, the first byte lowest; pad bits read as zero.
	/// </summary>
	public int GetCount()
	{
		int value = 0;
		int end = Math.Min(5, Encoded.Length - 1);
		for (int i = 1; i < end; i++)
		{
			value |= Encoded[i] << (8 * (i - 1));
		}
		if (1 <= end && end < 5)
		{
			int padBits = Encoded[0];
			byte last = (byte)(Encoded[end] & (0xFF << padBits));
			value |= last << (8 * (end - 1));
		}
		return value;
	}

	/// <summary>
	/// The bit string's bytes without the pad count, unused bits cleared.
	/// </summary>
	public byte[] __n9cc6493811c0da9682da5435()
	{
		if (Encoded.Length == 1)
		{
			return Array.Empty<byte>();
		}
		byte[] bytes = ArrayHelper.CopyOfRange(Encoded, 1, Encoded.Length);
		bytes[bytes.Length - 1] &= (byte)(0xFF << Encoded[0]);
		return bytes;
	}

	public byte[] GetBytes() => __n9cc6493811c0da9682da5435();

	public ChangeTracker(int namedBits)
	{
		if (namedBits == 0)
		{
			Encoded = EmptyBytes;
			return;
		}

		// Bytes are written from index 1 lowest first; the highest byte goes at index length after
		// the loop.
		int length = (BitMath.aidl(namedBits) + 7) / 8;
		byte[] bytes = new byte[1 + length];
		for (int i = 1; i < length; i++)
		{
			bytes[i] = (byte)namedBits;
			namedBits >>= 8;
		}

		bytes[length] = (byte)namedBits;
		bytes[0] = (byte)BitMath.aidp(namedBits);
		Encoded = bytes;
	}

	internal ChangeTracker(byte[] contents, bool check)
	{
		if (check)
		{
			if (contents == null)
				throw new ArgumentNullException(StringTable.vqk(2071187166));
			if (contents.Length < 1)
				throw new ArgumentException(StringTable.vqk(2071187157), StringTable.vqk(2071187199));

			int padBits = contents[0];
			// Nonzero pad bits need at least one data byte and must not exceed 7. Without check,
			// contents are stored exactly as given.
			if (padBits > 0)
			{
				if (contents.Length < 2)
					throw new ArgumentException(StringTable.vqk(2071183501), StringTable.vqk(2071187178));
				if (padBits > 7)
					throw new ArgumentException(StringTable.vqk(2071183455), StringTable.vqk(2071187169));
			}
		}

		Encoded = contents;
	}

	internal sealed class EmptyBitStringHolder : ValueProvider
	{
		internal static readonly ValueProvider Instance = new EmptyBitStringHolder();
	}
}
