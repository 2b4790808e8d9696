/*
 * Configures a keyed engine in one of four sizes. The constructor picks key, output, block, state
 * and lane widths plus two round counts from the variant. It then derives every word and byte
 * count from those bits and allocates the state, key, output and byte buffers to fit. No key is
 * loaded here, and initialised stays false.
 */
using System;

internal sealed partial class CipherEngine : ICipher
{
	private static readonly uint[] table;

	private string algorithmName;

	private readonly uint[] state;

	private readonly uint[] keyWords;

	private readonly uint[] outputWords;

	private byte[] initialKey;

	private bool initialised;

	private Phase phase;

	private byte[] lastBlock;

	private readonly int bufferLength;

	private readonly byte[] buffer;

	private int bufferPosition;

	private readonly int keyBits;

	private readonly int outputBits;

	private readonly int initialRounds;

	private readonly int finalRounds;

	private readonly int keyBytes;

	private readonly int keyWordCount;

	private readonly int blockWordCount;

	private readonly int blockBytes;

	private readonly int stateWordCount;

	private readonly int outputWordCount;

	private readonly int outputBytes;

	private readonly int overflowIndex;

	private readonly uint domainTag0;

	private readonly uint domainTag1;

	private readonly uint domainTag2;

	private readonly uint domainTag3;

	public CipherEngine(Variant variant)
	{
		int blockBits;
		int stateBits;
		int laneBits;
		// Each case fixes the bit widths and round counts. An unknown variant throws before any
		// field or buffer is derived.
		switch (variant)
		{
		case Variant.Size128:
			keyBits = 128;
			outputBits = 128;
			blockBits = 128;
			stateBits = 256;
			laneBits = 128;
			initialRounds = 7;
			finalRounds = 10;
			algorithmName = StringTable.Decode(2071090260);
			break;
		case Variant.Size128Extended:
			keyBits = 128;
			outputBits = 256;
			blockBits = 128;
			stateBits = 384;
			laneBits = 128;
			initialRounds = 7;
			finalRounds = 11;
			algorithmName = StringTable.Decode(2071090302);
			break;
		case Variant.Size192:
			keyBits = 192;
			outputBits = 192;
			blockBits = 192;
			stateBits = 384;
			laneBits = 192;
			initialRounds = 7;
			finalRounds = 11;
			algorithmName = StringTable.Decode(2071090272);
			break;
		case Variant.Size256:
			keyBits = 256;
			outputBits = 256;
			blockBits = 256;
			stateBits = 512;
			laneBits = 256;
			initialRounds = 8;
			finalRounds = 12;
			algorithmName = StringTable.Decode(2071090186);
			break;
		default:
			throw new ArgumentException(StringTable.Decode(2071090236));
		}
		// Bits become 32-bit words with >> 5 and bytes with >> 3. For example, 192 key bits give 6
		// words and 24 bytes.
		keyWordCount = keyBits >> 5;
		keyBytes = keyBits >> 3;
		blockWordCount = blockBits >> 5;
		blockBytes = blockBits >> 3;
		stateWordCount = stateBits >> 5;
		outputWordCount = outputBits >> 5;
		outputBytes = outputBits >> 3;
		// Both values come from the lane width: 128 lane bits give a shift of 2 and 4 words, and
		// 256 lane bits give 4 and 8.
		int laneShift = laneBits >> 6;
		int laneWords = laneBits >> 5;
		// Only Size128Extended has more output words than lane words (8 against 4), so it gets
		// index 3; the other variants get -1.
		overflowIndex = outputWordCount > laneWords ? laneWords - 1 : -1;
		// Shift binds tighter than ^, so the tags are (n ^ (1 << laneShift)) << 24. For laneShift
		// 2 they are 4, 5, 6 and 7 in the top byte; for laneShift 4 they are 16 to 19.
		domainTag0 = 1u << laneShift << 24;
		domainTag1 = (1u ^ 1u << laneShift) << 24;
		domainTag2 = (2u ^ 1u << laneShift) << 24;
		domainTag3 = (3u ^ 1u << laneShift) << 24;
		state = new uint[stateWordCount];
		keyWords = new uint[keyWordCount];
		outputWords = new uint[outputWordCount];
		// Output plus block bytes: 32 for Size128, 48 for Size128Extended and Size192, and 64 for
		// Size256.
		bufferLength = outputBytes + blockBytes;
		buffer = new byte[bufferLength];
	}
}
