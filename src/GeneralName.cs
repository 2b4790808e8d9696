/*
 * Holds optional ephemeral data, an uncompressed key and an identifier. ToString prints a labelled
 * block listing only the parts that are present.
 */
using System.Text;

internal sealed partial class GeneralName
    : AdapterBase
{
    private readonly SymbolEntry ephemeralData;
    private readonly ValueNode uncompressedKey;
    private readonly NameResolver identifier;

    public GeneralName(
        SymbolEntry ephem,
        ValueNode uncompPubKey,
        NameResolver oid)
    {
        // None of the three values is checked, so any of them may be null.
        ephemeralData = ephem;
        uncompressedKey = uncompPubKey;
        identifier = oid;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("ECIES public key: ");
        sb.AppendLine();
        // Null parts are skipped, so a name with no parts prints only the header and the end line.
        if (ephemeralData != null) this.AppendField(sb, "Ephemeral data: ", ephemeralData.ToString());
        if (uncompressedKey != null) this.AppendField(sb, "Uncompressed: ", uncompressedKey.ToString());
        if (identifier != null) this.AppendField(sb, "Oid: ", identifier.ToString());

        sb.AppendLine("******** ECIES Public Key End ********");
        return sb.ToString();
    }
}
