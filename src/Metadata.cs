using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class Metadata : ValueHolder2
{
	internal readonly byte[] PrimaryKey;
	internal readonly byte[] SecondaryKey;

	public Metadata(Params parameters, byte[] primaryKey, byte[] secondaryKey) : base(false, parameters)
	{
		PrimaryKey = ArrayHelper.Clone(primaryKey);
		SecondaryKey = ArrayHelper.Clone(secondaryKey);
	}

	/// <summary>
	/// The first 32 bytes become the primary key and the rest the secondary, so 40 bytes split as
	/// 32 and 8.
	/// </summary>
	public Metadata(Params parameters, byte[] keys) : base(false, parameters)
	{
		PrimaryKey = ArrayHelper.CopyOfRange(keys, 0, 32);
		SecondaryKey = ArrayHelper.CopyOfRange(keys, 32, keys.Length);
	}

	/// <summary>
	/// The primary key followed by the secondary: the layout the second constructor reads.
	/// </summary>
	public byte[] GetEncoded() => ArrayHelper.Concatenate(PrimaryKey, SecondaryKey);
}
