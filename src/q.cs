using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class BlockState : IByteStream
{
    public BlockState(BlockState.BlockMode mode)
    {
        this.buffer = new byte[8];
        this.mode = mode;
        // The mode fixes the round count: 12 for RLE8 and 8 for RLE4. Any other mode is rejected
        // before state setup runs.
        switch (mode)
        {
            case BlockState.BlockMode.RLE8:
                this.rounds = 12;
                break;
            case BlockState.BlockMode.RLE4:
                this.rounds = 8;
                break;
            default:
                throw new ArgumentException("aoo");
        }
        // State setup runs last, after mode and rounds have been assigned.
        this.__nd27dc53fd8f90f0db6269986();
    }

    private readonly BlockState.BlockMode mode;

    private readonly int rounds;

    private ulong v0;

    private ulong v1;

    private ulong v2;

    private ulong v3;

    private ulong totalLength;

    private readonly byte[] buffer;

    private int bufferCount;
}
