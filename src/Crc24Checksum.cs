/// <summary>
/// Computes a 24-bit CRC. The static constructor builds Table0 for one byte at a time, then derives
/// Table1 and Table2 by pushing each entry through one and two more zero bytes, so the three-byte
/// Update can XOR three lookups instead of taking three steps. crc keeps bits above 24 between
/// updates; Value masks them off, and Reset restores the starting value.
/// </summary>
internal sealed class Crc24Checksum
{
	private static readonly int[] Table0;

	private static readonly int[] Table1;

	private static readonly int[] Table2;

	static Crc24Checksum()
	{
		int[] table0 = new int[256];
		int[] table1 = new int[256];
		int[] table2 = new int[256];

		int value = 8388608;
		for (int step = 1; step < 256; step <<= 1)
		{
			int carry = (value << 8 >> 31) & 25578747;
			value = (value << 1) ^ carry;
			for (int i = 0; i < step; i++)
			{
				table0[step + i] = value ^ table0[i];
			}
		}

		for (int i = 1; i < 256; i++)
		{
			int entry = table0[i];
			int next = ((entry & 65535) << 8) ^ table0[(entry >> 16) & 255];
			table1[i] = next;
			table2[i] = ((next & 65535) << 8) ^ table0[(next >> 16) & 255];
		}

		Table0 = table0;
		Table1 = table1;
		Table2 = table2;
	}

	private int crc = 11994318;

	public Crc24Checksum()
	{
	}

	public int Value => crc & 16777215;

	public void Update(byte value)
	{
		int index = (value ^ (crc >> 16)) & 255;
		crc = (crc << 8) ^ Table0[index];
	}

	/// <summary>
	/// Takes the three bytes at offset at once.
	/// </summary>
	public void Update(byte[] data, int offset)
	{
		crc = Table2[(data[offset] ^ (crc >> 16)) & 255] ^ Table1[(data[offset + 1] ^ (crc >> 8)) & 255] ^ Table0[(data[offset + 2] ^ crc) & 255];
	}

	public void Reset()
	{
		crc = 11994318;
	}
}
