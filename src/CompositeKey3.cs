using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class CompositeKey3 : ValueObjectBase
{
	private readonly ProfileDescriptor profile;

	private readonly byte[] firstKey;

	private readonly byte[] secondKey;

	public CompositeKey3(ProfileDescriptor profile, byte[] firstKey, byte[] secondKey)
	{
		this.profile = profile;
		this.firstKey = firstKey;
		this.secondKey = secondKey;
	}

	/// <summary>
	/// Equality compares the profile and the contents of both key arrays, not the array references,
	/// so two instances built from equal bytes are equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		if ((object)this == obj)
		{
			return true;
		}
		CompositeKey3 other = obj as CompositeKey3;
		if (other == null)
		{
			return false;
		}
		return object.Equals(profile, other.profile) && ArrayHelper.AreEqual(firstKey, other.firstKey) && ArrayHelper.AreEqual(secondKey, other.secondKey);
	}

	/// <summary>
	/// The hash combines the same three parts that Equals compares, keeping equal keys in the same
	/// bucket. The step is num = 31 * num + part, applied first for firstKey and then for
	/// secondKey.
	/// </summary>
	public override int GetHashCode()
	{
		int num = HashHelper.ComputeHashCode(profile);
		num = 31 * num + ArrayHelper.ComputeHashCode(firstKey);
		num = 31 * num + ArrayHelper.ComputeHashCode(secondKey);
		return num;
	}
}
