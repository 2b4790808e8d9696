using System;

internal sealed class BytePayload : PayloadBase, IStringValue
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

	/// <summary>
	/// DER: a UTF8String (tag 12) holding the bytes.
	/// </summary>
	internal override void EncodeTo(System.IO.Stream output)
	{
		WriteElement(output, 0x0C, data);
	}

	public string GetString()
	{
		return System.Text.Encoding.UTF8.GetString(data);
	}
}
