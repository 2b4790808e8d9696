/*
 * Holds a key and an identifier for encoding, and exposes six preset nodes and their identifiers
 * as static fields read from ConstantTypes. The node constructor rejects a null or unusable key
 * and sets the count to 2048. The string constructor wraps the identifier in a new DataNode and
 * goes through that check first.
 */
using System;

internal sealed class EncodingWriter : PayloadBase
{
    public static readonly DataNode PresetOne = ConstantTypes.First;

    public static readonly DataNode PresetTwo = ConstantTypes.Second;

    public static readonly DataNode PresetThree = ConstantTypes.Third;

    public static readonly DataNode PresetFour = ConstantTypes.Fourth;

    public static readonly DataNode PresetFive = ConstantTypes.Fifth;

    public static readonly DataNode PresetSix = ConstantTypes.Sixth;

    /// <summary>
    /// Read once at type initialisation, so these keep the ids the nodes had at that moment.
    /// </summary>
    public static readonly string PresetOneName = ConstantTypes.First.GetId();

    public static readonly string PresetTwoName = ConstantTypes.Second.GetId();

    public static readonly string PresetThreeName = ConstantTypes.Third.GetId();

    public static readonly string PresetFourName = ConstantTypes.Fourth.GetId();

    public static readonly string PresetFiveName = ConstantTypes.Fifth.GetId();

    public static readonly string PresetSixName = ConstantTypes.Sixth.GetId();

    private char[] buffer;

    private string identifier;

    private int count;

    private KeyMaterial key;

    private KeyBuffer keyBuffer;

    /// <summary>
    /// Stores the key alone, without the null and usability checks; the identifier stays null and
    /// the count stays zero.
    /// </summary>
    public EncodingWriter(KeyMaterial key)
    {
        this.key = key;
    }

    public EncodingWriter(KeyMaterial key, string identifier)
        : this(key, new DataNode(identifier))
    {
        // Runs only after the chained constructor's checks pass, so a null or unusable key throws
        // before these assignments.
        this.key = key;
        this.identifier = identifier;
        count = 2048;
    }

    public EncodingWriter(KeyMaterial key, DataNode node)
    {
        if (key == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071057620));
        }
        if (!key.IsUsable())
        {
            throw new ArgumentException(StringTable.Get(2071132600), StringTable.Get(2071057603));
        }
        this.key = key;
        identifier = node.GetId();
        count = 2048;
    }
}
