/// <summary>
/// Holds twenty-five DataNode constants whose names come from StringTable. Twenty-four are created
/// directly with new DataNode, and DiagnosticCode25 is derived from DiagnosticCode24 through
/// Branch. The class is abstract and has only static fields, so it is used without an instance.
/// Static readonly fields are initialised in the order they appear, which is why DiagnosticCode24
/// already holds its node when DiagnosticCode25 is built. If those two declarations were swapped,
/// Branch would be called on a null reference, and the type initialiser would fail with
/// TypeInitializationException on first use of the class.
/// </summary>
internal abstract class DiagnosticCodes
{
    public static readonly DataNode DiagnosticCode01 = new DataNode(StringTable.Get(2071189588));
    public static readonly DataNode DiagnosticCode02 = new DataNode(StringTable.Get(2071189618));
    public static readonly DataNode DiagnosticCode03 = new DataNode(StringTable.Get(2071189528));
    public static readonly DataNode DiagnosticCode04 = new DataNode(StringTable.Get(2071189508));
    public static readonly DataNode DiagnosticCode05 = new DataNode(StringTable.Get(2071189542));
    public static readonly DataNode DiagnosticCode06 = new DataNode(StringTable.Get(2071189964));
    public static readonly DataNode DiagnosticCode07 = new DataNode(StringTable.Get(2071189995));
    public static readonly DataNode DiagnosticCode08 = new DataNode(StringTable.Get(2071189908));
    public static readonly DataNode DiagnosticCode09 = new DataNode(StringTable.Get(2071189939));
    public static readonly DataNode DiagnosticCode10 = new DataNode(StringTable.Get(2071189852));
    public static readonly DataNode DiagnosticCode11 = new DataNode(StringTable.Get(2071189887));
    public static readonly DataNode DiagnosticCode12 = new DataNode(StringTable.Get(2071189790));
    public static readonly DataNode DiagnosticCode13 = new DataNode(StringTable.Get(2071189817));
    public static readonly DataNode DiagnosticCode14 = new DataNode(StringTable.Get(2071144152));
    public static readonly DataNode DiagnosticCode15 = new DataNode(StringTable.Get(2071144184));
    public static readonly DataNode DiagnosticCode16 = new DataNode(StringTable.Get(2071144088));
    public static readonly DataNode DiagnosticCode17 = new DataNode(StringTable.Get(2071144120));
    public static readonly DataNode DiagnosticCode18 = new DataNode(StringTable.Get(2071144024));
    public static readonly DataNode DiagnosticCode19 = new DataNode(StringTable.Get(2071144056));
    public static readonly DataNode DiagnosticCode20 = new DataNode(StringTable.Get(2071143960));
    public static readonly DataNode DiagnosticCode21 = new DataNode(StringTable.Get(2071143992));
    public static readonly DataNode DiagnosticCode22 = new DataNode(StringTable.Get(2071144408));
    public static readonly DataNode DiagnosticCode23 = new DataNode(StringTable.Get(2071144391));
    public static readonly DataNode DiagnosticCode24 = new DataNode(StringTable.Get(2071144416));
    /// <summary>
    /// Must stay below DiagnosticCode24, because it reads that field during static initialisation.
    /// </summary>
    public static readonly DataNode DiagnosticCode25 = DiagnosticCode24.Branch(StringTable.Get(2071172322));
}
