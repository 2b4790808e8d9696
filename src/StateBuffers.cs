using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class StateBuffers
{
	internal sealed class BlockState
	{
		internal readonly byte[] BufferA;

		internal readonly byte[] BufferB;

		internal readonly uint[] Words;

		internal readonly byte[] BytesA;

		internal readonly byte[] BytesB;

		internal readonly byte[] Extra;

		internal BlockState(BlockConfig config)
		{
			BufferA = new byte[config.LookupLength];
			BufferB = new byte[config.LookupLength];
			Words = new uint[config.BlockCount];
			BytesA = new byte[config.KeyOffset];
			BytesB = new byte[config.HalfLength];
			// Extra is allocated only for a positive OutputOffset and is null otherwise, so users
			// must check it before access.
			if (config.OutputOffset > 0)
			{
				Extra = new byte[config.OutputOffset];
			}
			else
			{
				Extra = null;
			}
		}
	}

	internal readonly byte[] ScratchA;

	internal readonly byte[] ScratchB;

	internal readonly BlockState[] Blocks;

	/// <summary>
	/// One BlockState is created per word, and each one has its own buffers, sized from the same
	/// config.
	/// </summary>
	internal StateBuffers(BlockConfig config)
	{
		// ScratchA's length is rounded up from twice the word count by BlockMath.RoundUp. ScratchB
		// always uses the fixed default size.
		ScratchB = new byte[BlockConfig.DefaultSize];
		ScratchA = new byte[BlockMath.RoundUp(config.WordCount * 2)];
		Blocks = new BlockState[config.WordCount];
		for (int i = 0; i < Blocks.Length; i++)
		{
			Blocks[i] = new BlockState(config);
		}
	}
}
