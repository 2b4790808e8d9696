/*
 * Holds settings for a window over data: a string length that must not be negative, a cipher that
 * must not be null, and a block-size multiple and checksum offset taken without checks. Position
 * starts at zero, and each instance gets its own SequenceCounter.
 */
using System;

internal sealed class DataWindow {
    private readonly int length;
    private readonly CipherBase cipher;
    private readonly int blockMultiple;
    private readonly int checksumOffset;
    private long position;
    private readonly SequenceCounter counter = new SequenceCounter();
    internal DataWindow(int publicTransferStringLength, CipherBase publicTransferStringEncoding, int publicTransferBlockSizeMultiple, int vnetIpCheckSumOffset) {
        if (publicTransferStringLength < 0)
            throw new ArgumentException(StringTable.GetString(2070974422), StringTable.GetString(2070974405));

        if (publicTransferStringEncoding == null)
            throw new ArgumentNullException(StringTable.GetString(2070974448));

        this.length = publicTransferStringLength;
        this.cipher = publicTransferStringEncoding;
        this.blockMultiple = publicTransferBlockSizeMultiple;
        this.checksumOffset = vnetIpCheckSumOffset;
    }
}
