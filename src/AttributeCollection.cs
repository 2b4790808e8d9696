/*
 * Holds the attribute entries of a user-attribute packet, either parsed from a packet reader or
 * supplied directly as an array.
 */
#nullable enable
using System.Collections.Generic;

internal sealed class AttributeCollection : AttributeBase, UserIdPacket
{
	public AttributeCollection(PacketReader packetReader, bool isConstructed) : base(PacketTag.UserAttribute, isConstructed)
	{
		SizedStreamWrapper reader = new SizedStreamWrapper(packetReader);
		List<TokenKey> values = new List<TokenKey>();
		TokenKey? value;
		// Reads one entry at a time until the reader yields null, so a packet with no entries
		// gives an empty array.
		while ((value = reader.__nf209d6e38344d91fa27e4257()) != null)
		{
			values.Add(value);
		}
		attributes = values.ToArray();
	}

	public AttributeCollection(TokenKey[] X509ExtensionValueArray) : base(PacketTag.UserAttribute)
	{
		// The caller's array is stored as given, so later changes to it show through here.
		attributes = X509ExtensionValueArray;
	}

	private readonly TokenKey[] attributes;
}
