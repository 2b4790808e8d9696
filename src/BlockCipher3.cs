using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class BlockCipher3 : IBlockProcessor2
{
    /// <summary>
    /// readonly fixes only these table references. The round data in them can still change after
    /// type initialisation.
    /// </summary>
    private static readonly byte[] sbox;
    private static readonly byte[] inverseSbox;
    private static readonly byte[] roundConstants;
    private static readonly uint[] table0;
    private static readonly uint[] table1;
    private int rounds;
    /// <summary>
    /// The working key is rectangular, [row, column], and its size is tied to the rounds field.
    /// </summary>
    private uint[,] workingKey;
    private uint c0;
    private uint c1;
    private uint c2;
    private uint c3;
    private bool forEncryption;
}
