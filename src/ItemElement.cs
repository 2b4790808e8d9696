/// <summary>
/// An ASN.1 structure held, as a SET, by ItemSet. The files read none of its members; it encodes
/// as the SEQUENCE of its fields (see <see cref="AdapterBase.GetKey"/>).
/// </summary>
internal class ItemElement : AdapterBase
{
}
