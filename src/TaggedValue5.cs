/*
 * Carries a tag byte, a payload and a table of byte-keyed raw values, and renders them as text.
 * The text is a tag line, then a payload line, then one line for each entry.
 */
using System;
using System.Collections.Generic;

internal sealed class TaggedValue5
{
	public readonly byte Tag;

	public readonly NamedEntry Payload;

	public Dictionary<byte, byte[]> Entries = new Dictionary<byte, byte[]>();

	public TaggedValue5(byte tag, NamedEntry payload)
	{
		Tag = tag;
		Payload = payload;
	}

	public override string ToString()
	{
		string str = TextTables2.Get(1392302311) + Tag.ToString() + Environment.NewLine;
		str += TextTables2.Get(95885486);
		NamedEntry payload = Payload;
		// A null payload leaves the payload line empty after its label.
		str += ((payload != null) ? payload.ToString() : null);
		str += Environment.NewLine;
		foreach (KeyValuePair<byte, byte[]> item in Entries)
		{
			string text = TagFormatter.Format(item.Key);
			// When TagFormatter gives no name, the key is written using a format string from the
			// table.
			str += ((!string.IsNullOrEmpty(text)) ? text : item.Key.ToString(TextTables2.Get(1810799744)));
			str += TextTables2.Get(707551629);
			object obj = TagFormatter.Format(item.Key, item.Value);
			// Uses TagFormatter's rendering of the value if it returns one; otherwise the raw
			// bytes are written as hex.
			str += ((obj != null) ? obj.ToString() : HexFormatter.ToHex(item.Value, true));
			str += Environment.NewLine;
		}
		return str;
	}
}
