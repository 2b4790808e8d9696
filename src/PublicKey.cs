/// <summary>
/// An ASN.1 structure held by PacketStream, ScopeRegistry. The files read none of its members; it encodes as the
/// SEQUENCE of its fields (see <see cref="AdapterBase.GetKey"/>).
/// </summary>
internal class PublicKey : AdapterBase
{
}
