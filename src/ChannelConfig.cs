/*
 * Channel settings with a block size and a block count that must both be positive; zero or a
 * negative value throws ArgumentException, and the sequence field starts at zero.
 */
using System;

internal sealed class ChannelConfig : IChannel {
    private readonly int blockSize;
    private readonly int blockCount;
    private uint sequence;
    public ChannelConfig(int blockSize, int blockCount) {
        if (blockSize <= 0) {
            throw new System.ArgumentException(StringTable.Get(2071056353), StringTable.Get(2070970547));
        }
        if (blockCount <= 0) {
            throw new System.ArgumentException(StringTable.Get(2071056353), StringTable.Get(2070970542));
        }
        this.blockSize = blockSize;
        this.blockCount = blockCount;
    }
}
