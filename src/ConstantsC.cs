/// <summary>
/// Identifiers of the two kinds of field a curve is defined over (ANSI X9.62): prime fields and
/// characteristic-two fields. bbvv and bbwb name the same two nodes.
/// </summary>
internal static class ConstantsC
{
    internal static readonly DataNode Oid1 = new DataNode("1.2.840.10045.1.1");

    internal static readonly DataNode Oid2 = new DataNode("1.2.840.10045.1.2");

    internal static readonly DataNode bbvv = Oid1;

    internal static readonly DataNode bbwb = Oid2;
}
