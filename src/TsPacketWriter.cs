/*
 * Keeps a block cipher transform and an output, and fixes packetSize at 188 when fixedSize is set.
 */
using System;

#nullable enable
internal sealed class TsPacketWriter : ICipher
{
    private IByteStream output;

    private BlockCipherTransform transform;

    private fuj? pending;

    private int packetSize;

    private int offset;

    private byte[] buffer;

    public TsPacketWriter(BlockCipherTransform transform, IByteStream output, bool fixedSize)
    {
        this.transform = transform;
        this.output = output;
        if (fixedSize)
        {
            packetSize = 188;
        }
        else
        {
            if (NameIndexTable.bnod(output))
            {
                throw new ArgumentException(StringTable.vqk(2071060558), StringTable.vqk(2071063166));
            }

            // Otherwise the size is the NameIndexTable value for the output's digest name; a
            // SHA-256 output, for example, gives 0x34CC, and a name missing from the table has
            // already thrown above.
            packetSize = NameIndexTable.bafo(output);
        }
    }
}
