/*
 * Wraps a BouncyCastle Ascon digest behind IByteStream: the constructor picks a parameter set from
 * the mode and builds the engine, and the size, update, finish and reset calls forward to that
 * engine. Callers feed data with BlockUpdate, then Read writes the digest at the given offset and
 * returns its byte count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class BlockState : IByteStream
{
    /// <summary>
    /// A mode outside the two enum values throws ArgumentException before the engine is created.
    /// </summary>
    public BlockState(BlockState.BlockMode mode)
    {
        this.buffer = new byte[8];
        this.mode = mode;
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
        // Must run after mode is stored, because it reads mode to choose the parameter set.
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

    /// <summary>
    /// The package's digest of this algorithm, which does the hashing: Ascon-Hash (12 rounds) or
    /// Ascon-HashA (8 rounds), whose state is the five 64-bit words and the 8-byte block above.
    /// </summary>
    private Org.BouncyCastle.Crypto.Digests.AsconDigest engine;

    public int GetSize() => this.engine.GetDigestSize();

    /// <summary>
    /// Gives the digest size, the same value as GetSize and GetLength.
    /// </summary>
    int IByteStream.__nd27dc53fd8f90f0db6269986() => this.engine.GetDigestSize();

    public int GetLength() => this.engine.GetDigestSize();

    /// <summary>
    /// This is the engine's absorb block length, not the output size.
    /// </summary>
    public int GetBlockSize() => this.engine.GetByteLength();

    public void BlockUpdate(byte[] input, int offset, int length) => this.engine.BlockUpdate(input, offset, length);

    /// <summary>
    /// The output array needs room for GetSize() bytes from offset onward.
    /// </summary>
    public int Read(byte[] output, int offset) => this.engine.DoFinal(output, offset);

    public void Reset() => this.engine.Reset();

    /// <summary>Sets up the state for the mode.</summary>
    private void __nd27dc53fd8f90f0db6269986() => this.engine = new Org.BouncyCastle.Crypto.Digests.AsconDigest(this.mode == BlockState.BlockMode.RLE8 ? Org.BouncyCastle.Crypto.Digests.AsconDigest.AsconParameters.AsconHash : Org.BouncyCastle.Crypto.Digests.AsconDigest.AsconParameters.AsconHashA);

    public enum BlockMode
    {
        RLE8,
        RLE4
    }
}
