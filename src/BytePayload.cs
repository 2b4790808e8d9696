using System;

internal sealed class BytePayload : PayloadBase
{
	internal sealed class DefaultReader : PayloadReader
	{
		internal static readonly PayloadReader Instance = new DefaultReader();
	}

	private readonly byte[] data;

	/// <summary>
	/// With copy false the caller's array is shared, so later changes to it show through.
	/// </summary>
	/// <summary>
	/// The UTF-8 bytes of the text.
	/// </summary>
	internal BytePayload(string value)
		: this(System.Text.Encoding.UTF8.GetBytes(value), false)
	{
	}

	internal BytePayload(byte[] data, bool copy)
	{
		if (data == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071188705));
		}
		this.data = (copy ? ArrayHelper.Clone(data) : data);
	}
}
