/// <summary>
/// Finds repeated byte runs in a sliding window. Each position is hashed on its leading bytes, the
/// hash head gives the latest earlier position with that hash, and a binary tree kept in window
/// orders earlier positions by the bytes that follow them. WriteBits must run before any match
/// search because it allocates window and previous. Each WriteAll or WriteBit call inserts the
/// current position into the tree, optionally reporting matches, and MovePos then advances both the
/// cyclic slot and the base window. When base.position reaches 2^31 - 1, Normalize rebases every
/// stored position.
/// </summary>
internal sealed class DigestState : DeflateState, IBitWriter, IBitReader
{
	private uint position;

	private uint length;

	private uint[] window;

	private uint hashHead;

	private uint hashShift;

	private uint matchLength;

	private uint[] previous;

	private uint pending;

	private uint mask = 255u;

	private bool isFirst = true;

	private uint bufferSize = 66560u;

	private uint minimumMatch = 4u;

	// Binary-tree match finder over the sliding window of the base. position is the slot in the
	// cyclic buffer, length its size, window the tree links (two per slot), previous the hash
	// heads, hashHead the hash mask, hashShift the hash table size, matchLength the longest match,
	// mask the search depth, pending the bytes compared directly, isFirst the use of the 2- and
	// 3-byte hashes, bufferSize their combined size, minimumMatch the shortest match looked for.
	// The window's own current byte and read end are base.position and base.matchLength.

	private const uint Hash2Size = 1 << 10;

	private const uint Hash3Size = 1 << 16;

	/// <summary>
	/// The 3-byte heads start right after the 1024 two-byte heads, and the main heads follow both
	/// at bufferSize, whose default 66560 is 1024 + 65536.
	/// </summary>
	private const uint Hash3Offset = Hash2Size;

	private const uint TwoByteHashSize = 1 << 16;

	private const uint StartMaxLength = 1;

	/// <summary>
	/// A stored 0 marks an empty head or link, and it always fails the currentMatch &gt;
	/// matchMinPos test, even when matchMinPos is 0.
	/// </summary>
	private const uint EmptyHashValue = 0;

	/// <summary>
	/// Rebasing happens when base.position reaches this value, 2^31 - 1.
	/// </summary>
	private const uint MaxValueForNormalize = (1u << 31) - 1;

	private static readonly uint[] CrcTable = CreateCrcTable();

	/// <summary>
	/// Builds the standard reflected CRC-32 table (polynomial 0xEDB88320); here it only scatters
	/// byte values inside the 2-, 3- and 4-byte hashes.
	/// </summary>
	private static uint[] CreateCrcTable()
	{
		uint[] table = new uint[256];
		for (uint i = 0; i < 256; i++)
		{
			uint r = i;
			for (int j = 0; j < 8; j++)
				r = (r & 1) != 0 ? (r >> 1) ^ 0xEDB88320u : r >> 1;
			table[i] = r;
		}
		return table;
	}

	public void Open(System.IO.Stream stream)
	{
		SetStream(stream);
	}

	public void Close()
	{
		ReleaseStream();
	}

	/// <summary>
	/// ReadByte and ReadBits forward to the base window's byte and match-length helpers with no
	/// checks of their own.
	/// </summary>
	public byte ReadByte(int index)
	{
		return GetIndexByte(index);
	}

	public uint ReadBits(int index, uint distance, uint limit)
	{
		return GetMatchLen(index, distance, limit);
	}

	/// <summary>Clears the hash heads and reads the first block.</summary>
	public new void Init()
	{
		base.Init();
		// The clear covers all hashShift slots, so the 2- and 3-byte heads at the front are reset
		// along with the main heads.
		for (uint i = 0; i < hashShift; i++)
			previous[i] = EmptyHashValue;
		position = 0;
		ReduceOffsets(-1);
	}

	public new void MovePos()
	{
		// position walks the cyclic tree slots 0 to length - 1 in step with base.position; with
		// length 5 it goes 3, 4, 0, 1.
		if (++position >= length)
			position = 0;
		base.MovePos();
		if (base.position == MaxValueForNormalize)
			Normalize();
	}

	/// <summary>
	/// Sets up for a history of <paramref name="historySize"/> bytes and matches up to
	/// <paramref name="matchMaxLength"/> bytes, keeping the extra bytes the encoder asks for.
	/// </summary>
	public void WriteBits(uint historySize, uint keepAddBufferBefore, uint matchMaxLength, uint keepAddBufferAfter)
	{
		// The 256 margin keeps historySize + 256 within the rebasing limit; a larger history
		// throws ArgumentOutOfRangeException.
		if (historySize > MaxValueForNormalize - 256)
			throw new System.ArgumentOutOfRangeException(nameof(historySize));
		// Search depth grows with the longest match: matchMaxLength 273 gives 16 + 136 = 152 tree
		// nodes per search.
		mask = 16 + (matchMaxLength >> 1);
		// Create gets half the total span plus 256 as its third argument; history 65536 with match
		// length 273 and no extras gives 32904 + 256 = 33160.
		uint reserve = (historySize + keepAddBufferBefore + matchMaxLength + keepAddBufferAfter) / 2 + 256;
		Create(historySize + keepAddBufferBefore, matchMaxLength + keepAddBufferAfter, reserve);
		matchLength = matchMaxLength;
		// Each of the historySize + 1 cyclic slots owns two links in window, the even one for its
		// smaller-side child and the odd one for its larger side; a new array starts zeroed.
		uint cyclicSize = historySize + 1;
		if (length != cyclicSize)
			window = new uint[(length = cyclicSize) * 2];
		// Without the 2-, 3- and 4-byte hashes, a plain 16-bit hash of two bytes is used.
		uint hashSize = TwoByteHashSize;
		if (isFirst)
		{
			// The mask is historySize - 1 with lower bits filled, halved and at least 0xFFFF:
			// history 1 << 22 gives 0x3FFFFF, then 0x1FFFFF; a mask above 1 << 24 is halved again.
			hashSize = historySize - 1;
			hashSize |= hashSize >> 1;
			hashSize |= hashSize >> 2;
			hashSize |= hashSize >> 4;
			hashSize |= hashSize >> 8;
			hashSize >>= 1;
			hashSize |= 0xFFFF;
			if (hashSize > 1 << 24)
				hashSize >>= 1;
			hashHead = hashSize;
			// Slot count is mask + 1 plus the short-hash slots: 0x200000 + 66560 = 2163712.
			hashSize++;
			hashSize += bufferSize;
		}
		// When the size is unchanged the old heads stay in place until Init clears them.
		if (hashSize != hashShift)
			previous = new uint[hashShift = hashSize];
	}

	/// <summary>
	/// Finds the matches at the current byte as (length, distance - 1) pairs of growing length,
	/// then steps on; returns how many numbers were written.
	/// </summary>
	public uint WriteAll(uint[] distances)
	{
		uint lengthLimit;
		// The longest run compared is matchLength, or only the bytes already read near the window
		// end; fewer than minimumMatch (4 by default) means no search, just a step.
		if (base.position + matchLength <= base.matchLength)
		{
			lengthLimit = matchLength;
		}
		else
		{
			lengthLimit = base.matchLength - base.position;
			if (lengthLimit < minimumMatch)
			{
				MovePos();
				return 0;
			}
		}
		uint offset = 0;
		// Candidates at or below matchMinPos have left the cyclic window; base.position 1000 with
		// length 257 gives 743.
		uint matchMinPos = base.position > length ? base.position - length : 0;
		uint current = crc + base.position;
		uint maxLength = StartMaxLength;
		uint hashValue;
		uint hash2Value = 0;
		uint hash3Value = 0;
		byte[] buffer = base.window;
		if (isFirst)
		{
			// Every hash starts from the first byte's table entry mixed with the second byte: the
			// 2-byte hash keeps 10 bits, the 3-byte hash adds the third byte and keeps 16, and the
			// main hash adds the fourth byte through the table, masked by hashHead.
			uint temp = CrcTable[buffer[current]] ^ buffer[current + 1];
			hash2Value = temp & (Hash2Size - 1);
			temp ^= (uint)buffer[current + 2] << 8;
			hash3Value = temp & (Hash3Size - 1);
			hashValue = (temp ^ (CrcTable[buffer[current + 3]] << 5)) & hashHead;
		}
		else
		{
			hashValue = buffer[current] ^ ((uint)buffer[current + 1] << 8);
		}
		uint currentMatch = previous[bufferSize + hashValue];
		if (isFirst)
		{
			// Both short heads are read before being overwritten with the current position, so
			// they yield the previous occurrence.
			uint match2 = previous[hash2Value];
			uint match3 = previous[Hash3Offset + hash3Value];
			previous[hash2Value] = base.position;
			previous[Hash3Offset + hash3Value] = base.position;
			// A short candidate counts when it is inside the window and its first byte matches;
			// match2 990 at position 1000 writes the pair 2, 9.
			if (match2 > matchMinPos && buffer[crc + match2] == buffer[current])
			{
				distances[offset++] = maxLength = 2;
				distances[offset++] = base.position - match2 - 1;
			}
			if (match3 > matchMinPos && buffer[crc + match3] == buffer[current])
			{
				// A 3-byte hit at the same position as the 2-byte hit replaces that pair instead
				// of adding another.
				if (match3 == match2)
					offset -= 2;
				distances[offset++] = maxLength = 3;
				distances[offset++] = base.position - match3 - 1;
				match2 = match3;
			}
			// When the last short candidate is also where the tree walk starts, its pair is
			// dropped and maxLength reset to 1, leaving that position for the walk to report.
			if (offset != 0 && match2 == currentMatch)
			{
				offset -= 2;
				maxLength = StartMaxLength;
			}
		}
		// The current position becomes the new head and, below, the new tree root in slot
		// position.
		previous[bufferSize + hashValue] = base.position;
		uint pointer0 = (position << 1) + 1;
		uint pointer1 = position << 1;
		uint length0 = pending;
		uint length1 = pending;
		// With pending direct bytes, a candidate that differs at offset pending is reported with
		// length pending.
		if (pending != 0 && currentMatch > matchMinPos
			&& buffer[crc + currentMatch + pending] != buffer[current + pending])
		{
			distances[offset++] = maxLength = pending;
			distances[offset++] = base.position - currentMatch - 1;
		}
		// Comparisons start at min(length0, length1), the prefix already known to be shared on
		// both sides of the search path.
		uint count = mask;
		while (true)
		{
			if (currentMatch <= matchMinPos || count-- == 0)
			{
				// When candidates or depth run out, both open child links of the new root are
				// closed with 0.
				window[pointer0] = window[pointer1] = EmptyHashValue;
				break;
			}
			uint delta = base.position - currentMatch;
			// Slot of the candidate: position 3, delta 5 and length 10 give 3 - 5 + 10 = 8, so
			// links 16 and 17; uint wraparound makes the sum come out right.
			uint cyclicPos = (delta <= position ? position - delta : position - delta + length) << 1;
			uint candidate = crc + currentMatch;
			uint matched = System.Math.Min(length0, length1);
			if (buffer[candidate + matched] == buffer[current + matched])
			{
				while (++matched != lengthLimit)
				{
					if (buffer[candidate + matched] != buffer[current + matched])
						break;
				}
				if (maxLength < matched)
				{
					// Only strictly longer matches are written, which keeps the reported lengths
					// increasing.
					distances[offset++] = maxLength = matched;
					distances[offset++] = delta - 1;
					// On a full-length match the new root takes over the candidate's two subtrees,
					// which removes the candidate from the tree.
					if (matched == lengthLimit)
					{
						window[pointer1] = window[cyclicPos];
						window[pointer0] = window[cyclicPos + 1];
						break;
					}
				}
			}
			// A smaller candidate hangs off the root's smaller side and the walk goes on into its
			// larger child; a larger one goes the other way.
			if (buffer[candidate + matched] < buffer[current + matched])
			{
				window[pointer1] = currentMatch;
				pointer1 = cyclicPos + 1;
				currentMatch = window[pointer1];
				length1 = matched;
			}
			else
			{
				window[pointer0] = currentMatch;
				pointer0 = cyclicPos;
				currentMatch = window[pointer0];
				length0 = matched;
			}
		}
		MovePos();
		return offset;
	}

	/// <summary>Steps over <paramref name="count"/> bytes, entering each into the tree.</summary>
	public void WriteBit(uint count)
	{
		// This is the same insertion as WriteAll, with no pairs written. The body runs before
		// count is tested, and continue also jumps to that test, so a byte skipped near the end
		// still uses up one count.
		do
		{
			uint lengthLimit;
			if (base.position + matchLength <= base.matchLength)
			{
				lengthLimit = matchLength;
			}
			else
			{
				lengthLimit = base.matchLength - base.position;
				if (lengthLimit < minimumMatch)
				{
					MovePos();
					continue;
				}
			}
			uint matchMinPos = base.position > length ? base.position - length : 0;
			uint current = crc + base.position;
			uint hashValue;
			byte[] buffer = base.window;
			if (isFirst)
			{
				uint temp = CrcTable[buffer[current]] ^ buffer[current + 1];
				uint hash2Value = temp & (Hash2Size - 1);
				// The short heads are only overwritten here, since no matches are reported.
				previous[hash2Value] = base.position;
				temp ^= (uint)buffer[current + 2] << 8;
				uint hash3Value = temp & (Hash3Size - 1);
				previous[Hash3Offset + hash3Value] = base.position;
				hashValue = (temp ^ (CrcTable[buffer[current + 3]] << 5)) & hashHead;
			}
			else
			{
				hashValue = buffer[current] ^ ((uint)buffer[current + 1] << 8);
			}
			uint currentMatch = previous[bufferSize + hashValue];
			previous[bufferSize + hashValue] = base.position;
			uint pointer0 = (position << 1) + 1;
			uint pointer1 = position << 1;
			uint length0 = pending;
			uint length1 = pending;
			uint depth = mask;
			while (true)
			{
				if (currentMatch <= matchMinPos || depth-- == 0)
				{
					window[pointer0] = window[pointer1] = EmptyHashValue;
					break;
				}
				uint delta = base.position - currentMatch;
				uint cyclicPos = (delta <= position ? position - delta : position - delta + length) << 1;
				uint candidate = crc + currentMatch;
				uint matched = System.Math.Min(length0, length1);
				if (buffer[candidate + matched] == buffer[current + matched])
				{
					while (++matched != lengthLimit)
					{
						if (buffer[candidate + matched] != buffer[current + matched])
							break;
					}
					// With nothing to report, only a full-length match matters, and it splices the
					// candidate out as in WriteAll.
					if (matched == lengthLimit)
					{
						window[pointer1] = window[cyclicPos];
						window[pointer0] = window[cyclicPos + 1];
						break;
					}
				}
				if (buffer[candidate + matched] < buffer[current + matched])
				{
					window[pointer1] = currentMatch;
					pointer1 = cyclicPos + 1;
					currentMatch = window[pointer1];
					length1 = matched;
				}
				else
				{
					window[pointer0] = currentMatch;
					pointer0 = cyclicPos;
					currentMatch = window[pointer0];
					length0 = matched;
				}
			}
			MovePos();
		}
		while (--count != 0);
	}

	/// <summary>
	/// Values at or below subValue have left the window and become 0, while the rest shift down:
	/// subValue 1000 turns 1500 into 500 and 900 into 0.
	/// </summary>
	private static void NormalizeLinks(uint[] items, uint count, uint subValue)
	{
		for (uint i = 0; i < count; i++)
		{
			uint value = items[i];
			items[i] = value <= subValue ? EmptyHashValue : value - subValue;
		}
	}

	/// <summary>Shifts all stored positions down before they overflow.</summary>
	private void Normalize()
	{
		// Keeps the last length positions: base.position 2147483647 with length 65537 gives
		// 2147418110, so a stored 2147483646 becomes 65536.
		uint subValue = base.position - length;
		NormalizeLinks(window, length * 2, subValue);
		NormalizeLinks(previous, hashShift, subValue);
		ReduceOffsets((int)subValue);
	}
}
