/// <summary>
/// Holds six shared DataNode values. Each is built from a decoded string table entry when the class
/// is first used, and is read through a static field.
/// </summary>
internal abstract class AlgorithmOids
{
    public static readonly DataNode OidOne = new(StringTable.Decode(2071145641));

    public static readonly DataNode OidTwo = new(StringTable.Decode(2071145545));

    public static readonly DataNode OidThree = new(StringTable.Decode(2071145577));

    public static readonly DataNode OidFour = new(StringTable.Decode(2071145481));

    public static readonly DataNode OidFive = new(StringTable.Decode(2071145513));

    public static readonly DataNode OidSix = new(StringTable.Decode(2071145929));
}
