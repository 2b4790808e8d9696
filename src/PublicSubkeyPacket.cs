/// <summary>
/// An OpenPGP public subkey packet: laid out as a public key packet under its own tag.
/// </summary>
internal sealed class PublicSubkeyPacket : KeyOwner
{
	internal PublicSubkeyPacket(PacketReader reader, bool newFormat)
		: base(PacketTag.PublicSubkey, reader, newFormat)
	{
	}
}
