/*
 * Turns a stream of packet bytes into ASCII armor. The first byte written fixes the armor type
 * from its packet tag and triggers the header line and header block. Later bytes go out as base-64
 * in lines of 64 characters, with an optional CRC-24 kept over them. Dispose then writes the final
 * partial group, the checksum line and the footer. While clearText is set, bytes pass through
 * unencoded and lines that start with a dash are escaped. Headers only take effect if they are set
 * before the first byte.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class ArmorWriter : StreamBase
{
	public sealed class ArmorOptions
	{
		/// <summary>
		/// The options constructor puts these very lists into the writer, so changing one
		/// afterwards changes the writer's headers too.
		/// </summary>
		internal readonly Dictionary<string, List<string>> Headers = new Dictionary<string, List<string>>();

		/// <summary>
		/// When false, the writer drops its CRC and Finish writes no checksum line.
		/// </summary>
		internal bool ComputeChecksum = true;

		internal ArmorOptions()
		{
		}
	}

	public static readonly string CommentKey = StringTable.Get(2071106882);

	public static readonly string HashKey = StringTable.Get(2071106940);

	public static readonly string MessageKey = StringTable.Get(2071106926);

	public static readonly string CharsetKey = StringTable.Get(2071106917);

	public static readonly string VersionKey = StringTable.Get(2071106837);

	private static readonly string newLine = Environment.NewLine;

	private static readonly string headerStart = StringTable.Get(2071106823);

	private static readonly string headerTail = StringTable.Get(2071106857);

	private static readonly string footerStart = StringTable.Get(2071106853);

	/// <summary>
	/// Taken from the same table entry as headerTail.
	/// </summary>
	private static readonly string footerTail = StringTable.Get(2071106857);

	/// <summary>
	/// Indexed by six-bit values; every lookup masks with 0x3F, so the index stays within 0 to 63.
	/// </summary>
	private static readonly byte[] encodingTable = new byte[64]
	{
		65, 66, 67, 68, 69, 70, 71, 72, 73, 74,
		75, 76, 77, 78, 79, 80, 81, 82, 83, 84,
		85, 86, 87, 88, 89, 90, 97, 98, 99, 100,
		101, 102, 103, 104, 105, 106, 107, 108, 109, 110,
		111, 112, 113, 114, 115, 116, 117, 118, 119, 120,
		121, 122, 48, 49, 50, 51, 52, 53, 54, 55,
		56, 57, 43, 47
	};

	private static readonly string defaultVersion = CreateVersionString();

	private readonly Stream output;

	/// <summary>
	/// Bytes waiting to be encoded. A full buffer is encoded only when the next byte arrives, so
	/// after any write one to three bytes remain here for Finish.
	/// </summary>
	private byte[] buffer = new byte[3];

	private int bufferCount;

	private Crc24Checksum crc = new Crc24Checksum();

	/// <summary>
	/// Counts the four-character groups written so far; a line break follows every sixteenth group,
	/// which gives 64 characters per line.
	/// </summary>
	private int chunkCount;

	/// <summary>
	/// The previous clear-text byte, used to tell a CR LF pair apart from two separate line ends.
	/// </summary>
	private int lastByte;

	private bool start = true;

	private bool clearText;

	/// <summary>
	/// True right after a line end, so the next byte is known to start a line.
	/// </summary>
	private bool newLineSeen;

	/// <summary>
	/// Null until the first byte is written; Dispose writes the footer only when it is set.
	/// </summary>
	private string type;

	private readonly Dictionary<string, List<string>> headers;

	public ArmorWriter(Stream output, bool addVersion)
	{
		this.output = output;
		headers = new Dictionary<string, List<string>>();
		if (addVersion)
		{
			SetHeader(VersionKey, defaultVersion);
		}
	}

	/// <summary>
	/// Adds the default version header only if the caller's headers lack one, so the Add calls
	/// below never meet an existing key.
	/// </summary>
	public ArmorWriter(Stream output, IDictionary<string, string> headerValues, bool addVersion)
		: this(output, addVersion && !headerValues.ContainsKey(VersionKey))
	{
		foreach (KeyValuePair<string, string> item in headerValues)
		{
			headers.Add(item.Key, new List<string> { item.Value });
		}
	}

	/// <summary>
	/// The chained constructor adds the version header and Clear removes it again, so only headers
	/// from the options are written.
	/// </summary>
	internal ArmorWriter(Stream output, ArmorOptions options)
		: this(output)
	{
		if (!options.ComputeChecksum)
		{
			crc = null;
		}
		headers.Clear();
		foreach (KeyValuePair<string, List<string>> item in options.Headers)
		{
			headers[item.Key] = item.Value;
		}
	}

	public override void WriteByte(byte value)
	{
		if (clearText)
		{
			output.WriteByte(value);
			if (newLineSeen)
			{
				// An LF right after a CR belongs to the same line end and keeps the flag; any
				// other byte clears it.
				if (value != 10 || lastByte != 13)
				{
					newLineSeen = false;
				}
				// Dash escape: the dash is already written, and adding a space and a dash gives '-
				// -', so a line '-x' comes out as '- -x'.
				if (value == 45)
				{
					output.WriteByte(32);
					output.WriteByte(45);
				}
			}
			// A CR, or an LF not preceded by a CR, marks a line end.
			if (value == 13 || (value == 10 && lastByte != 13))
			{
				newLineSeen = true;
			}
			lastByte = value;
			return;
		}
		if (start)
		{
			// Bit 0x40 marks the new packet format, whose tag is the low six bits; otherwise the
			// tag is bits 2 to 5. For example, 0x99 gives 0x19 >> 2 = 6, and 0xC6 gives 6
			// directly.
			int tagValue = ((value & 0x40) != 0) ? (value & 0x3F) : ((value & 0x3F) >> 2);
			PacketTag tag = (PacketTag)tagValue;
			switch (tag)
			{
			case PacketTag.PublicKey:
				type = StringTable.Get(2071106533);
				break;
			case PacketTag.SecretKey:
				type = StringTable.Get(2071106444);
				break;
			case PacketTag.Signature:
				type = StringTable.Get(2071106484);
				break;
			default:
				type = StringTable.Get(2071106468);
				break;
			}
			WriteText(headerStart);
			WriteText(type);
			WriteText(headerTail);
			WriteText(newLine);
			// The version header always comes first, and even with several values only its first
			// value is written.
			if (headers.TryGetValue(VersionKey, out var versionValues))
			{
				WriteHeaderLine(VersionKey, versionValues[0]);
			}
			foreach (KeyValuePair<string, List<string>> item in headers)
			{
				string key = item.Key;
				// The version header was already written above, so it is skipped here.
				if (!(key == VersionKey))
				{
					foreach (string headerValue in item.Value)
					{
						WriteHeaderLine(key, headerValue);
					}
				}
			}
			// A blank line ends the header block.
			WriteText(newLine);
			start = false;
		}
		// The pending triple is encoded before the new byte is stored, which leaves the last bytes
		// for Finish to pad.
		if (bufferCount == 3)
		{
			crc?.Update(buffer, 0);
			Encode(output, buffer);
			bufferCount = 0;
			int count = ++chunkCount;
			// A line break is written after the 16th, 32nd and each later multiple-of-16 group.
			if ((count & 0xF) == 0)
			{
				WriteText(newLine);
			}
		}
		buffer[bufferCount++] = value;
	}

	protected override void Dispose(bool disposing)
	{
		// type is only set once a byte has been written, so disposing an unused writer writes
		// nothing at all.
		if (disposing && type != null)
		{
			Finish();
			// Resetting type makes a second Dispose skip Finish.
			type = null;
			start = true;
		}
		base.Dispose(disposing);
	}

	public ArmorWriter(Stream output)
		: this(output, true)
	{
	}

	/// <summary>
	/// The version header's value: this program's name and version.
	/// </summary>
	private static string CreateVersionString()
	{
		System.Reflection.AssemblyName name = typeof(ArmorWriter).Assembly.GetName();
		return name.Name + " v" + name.Version;
	}

	/// <summary>
	/// Sets a header to the one value given; a null value removes it.
	/// </summary>
	public void SetHeader(string key, string value)
	{
		if (value == null)
		{
			headers.Remove(key);
			return;
		}
		headers[key] = new List<string> { value };
	}

	private void WriteHeaderLine(string key, string value)
	{
		// Writes 'key: value' followed by a line end.
		WriteText(key + ": " + value + newLine);
	}

	private void WriteText(string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			// Each char becomes one byte, its low eight bits, so chars above U+00FF do not
			// survive.
			output.WriteByte((byte)text[i]);
		}
	}

	/// <summary>
	/// Three bytes as four base-64 characters.
	/// </summary>
	private static void Encode(Stream stream, byte[] data)
	{
		Encode(stream, data, 3);
	}

	/// <summary>
	/// One to three bytes as four base-64 characters, padded with '='.
	/// </summary>
	private static void Encode(Stream stream, byte[] data, int length)
	{
		// For example, bytes 0x4D 0x61 0x6E give indices 19, 22, 5 and 46, while 0x4D alone gives
		// 19 and 16 followed by two '='.
		int d1 = data[0];
		stream.WriteByte(encodingTable[(d1 >> 2) & 0x3F]);
		if (length == 1)
		{
			stream.WriteByte(encodingTable[(d1 << 4) & 0x3F]);
			stream.WriteByte((byte)'=');
			stream.WriteByte((byte)'=');
			return;
		}
		int d2 = data[1];
		stream.WriteByte(encodingTable[((d1 << 4) | (d2 >> 4)) & 0x3F]);
		if (length == 2)
		{
			stream.WriteByte(encodingTable[(d2 << 2) & 0x3F]);
			stream.WriteByte((byte)'=');
			return;
		}
		int d3 = data[2];
		stream.WriteByte(encodingTable[((d2 << 2) | (d3 >> 6)) & 0x3F]);
		stream.WriteByte(encodingTable[d3 & 0x3F]);
	}

	/// <summary>
	/// Writes the bytes still buffered, the checksum line (when checksums are on) and the footer.
	/// </summary>
	private void Finish()
	{
		if (bufferCount > 0)
		{
			if (crc != null)
			{
				// Only the leftover bytes are fed here; full triples were fed to the checksum as
				// they were encoded.
				for (int i = 0; i < bufferCount; i++)
				{
					crc.Update(buffer[i]);
				}
			}
			Encode(output, buffer, bufferCount);
			bufferCount = 0;
		}
		// Ends the last data line, whatever its length.
		WriteText(newLine);
		if (crc != null)
		{
			WriteText("=");
			int value = crc.Value;
			// The most significant byte comes first: 0x123456 becomes 0x12 0x34 0x56, which is
			// written as four characters after the '='.
			byte[] checksum = new byte[] { (byte)(value >> 16), (byte)(value >> 8), (byte)value };
			Encode(output, checksum, 3);
			WriteText(newLine);
		}
		WriteText(footerStart);
		WriteText(type);
		WriteText(footerTail);
		WriteText(newLine);
		// Flushes the output so the complete armor reaches it.
		output.Flush();
	}
}
