/// <summary>
/// A fixed string-to-string lookup, built once by the static constructor from pairs of StringTable
/// entries.
/// </summary>
internal static class StringTable4
{
    private static System.Collections.Generic.Dictionary<string, string> mappings;

    static StringTable4()
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so two equal keys would make
        // the static constructor fail and the type unusable, raising TypeInitializationException.
        // Values may repeat; three of them each serve two keys. Keys use the default comparer,
        // which is case-sensitive and ordinal.
        mappings = new System.Collections.Generic.Dictionary<string, string>();
        mappings.Add(StringTable.vqk(2071180874), StringTable.vqk(2071396633));
        mappings.Add(StringTable.vqk(2071180864), StringTable.vqk(2071396616));
        mappings.Add(StringTable.vqk(2071180926), StringTable.vqk(2071396667));
        mappings.Add(StringTable.vqk(2071180899), StringTable.vqk(2071396650));
        mappings.Add(StringTable.vqk(2071180830), StringTable.vqk(2071400154));
        mappings.Add(StringTable.vqk(2071180821), StringTable.vqk(2071400138));
        mappings.Add(StringTable.vqk(2071400186), StringTable.vqk(2071400177));
        mappings.Add(StringTable.vqk(2071400161), StringTable.vqk(2071400092));
        mappings.Add(StringTable.vqk(2071400076), StringTable.vqk(2071400123));
        mappings.Add(StringTable.vqk(2071400107), StringTable.vqk(2071400097));
        mappings.Add(StringTable.vqk(2071180892), StringTable.vqk(2071400016));
        mappings.Add(StringTable.vqk(2071180840), StringTable.vqk(2071400003));
        mappings.Add(StringTable.vqk(2071180916), StringTable.vqk(2071400048));
        mappings.Add(StringTable.vqk(2071180966), StringTable.vqk(2071400032));
        mappings.Add(StringTable.vqk(2071399955), StringTable.vqk(2071399945));
        mappings.Add(StringTable.vqk(2071399992), StringTable.vqk(2071399990));
        mappings.Add(StringTable.vqk(2071399969), StringTable.vqk(2071400415));
        mappings.Add(StringTable.vqk(2071400398), StringTable.vqk(2071400389));
        mappings.Add(StringTable.vqk(2071180860), StringTable.vqk(2071400424));
        mappings.Add(StringTable.vqk(2071400345), StringTable.vqk(2071396650));
        mappings.Add(StringTable.vqk(2071400330), StringTable.vqk(2071400154));
        mappings.Add(StringTable.vqk(2071400326), StringTable.vqk(2071400138));
    }
}
