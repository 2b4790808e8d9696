/// <summary>
/// Holds six shared static word tables and, per instance, a 1024-word sBox and an 18-word pArray.
/// Both arrays start zeroed, and only code inside the class can create instances.
/// </summary>
internal sealed class BlockTables {
    private static readonly uint[] Table0;
    private static readonly uint[] Table1;
    private static readonly uint[] Table2;
    private static readonly uint[] Table3;
    private static readonly uint[] Table4;
    private static readonly uint[] Table5;
    private readonly uint[] sBox;
    private readonly uint[] pArray;
    private BlockTables() {
        this.sBox = new uint[1024];
        this.pArray = new uint[18];
    }
}
