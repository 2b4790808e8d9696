/// <summary>
/// An OpenPGP secret subkey packet: laid out as a secret key packet, with a public subkey inside.
/// </summary>
internal sealed class SecretSubkeyPacket : SecretKeyPacket
{
	internal SecretSubkeyPacket(PacketReader reader, bool newFormat)
		: base(PacketTag.SecretSubkey, reader, newFormat)
	{
	}
}
