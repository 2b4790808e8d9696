/// <summary>
/// An ASN.1 structure held by ExtensionBundle, GeneralName. The files read none of its members besides its text; it
/// encodes as the SEQUENCE of its fields (see <see cref="AdapterBase.GetKey"/>).
/// </summary>
internal class ValueNode : AdapterBase
{
}
