/// <summary>
/// An ASN.1 structure held by ExtensionBundle, GeneralName, PairValidator. The files read none of its members besides its text; it
/// encodes as the SEQUENCE of its fields (see <see cref="AdapterBase.GetKey"/>).
/// </summary>
internal class SymbolEntry : AdapterBase
{
}
