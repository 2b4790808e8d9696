/*
 * Holds a named set of cipher parameters: a type code, sizes, a direction flag and a round count.
 * Each instance builds the matching engine when it is constructed. The ten shared instances and
 * five tables are static fields of this class. The constructor is private, so instances can only
 * be created inside the class.
 */
using System;

internal sealed class CipherParams : KeyInfo
{
    private static readonly int[] variantTable0;
    private static readonly int[] variantTable1;
    private static readonly int[] variantTable2;
    private static readonly int[] variantTable3;
    private static readonly int[] variantTable4;

    public static readonly CipherParams CurveVariant0;
    public static readonly CipherParams CurveVariant1;
    public static readonly CipherParams CurveVariant2;
    public static readonly CipherParams CurveVariant3;
    public static readonly CipherParams CurveVariant4;
    public static readonly CipherParams CurveVariant5;
    public static readonly CipherParams CurveVariant6;
    public static readonly CipherParams CurveVariant7;
    public static readonly CipherParams CurveVariant8;
    public static readonly CipherParams CurveVariant9;

    private readonly string name;
    private readonly int typeCode;
    private readonly int width;
    private readonly int depth;
    private readonly bool reversed;
    private readonly int rounds;
    private readonly ICipherEngine engine;

    /// <summary>
    /// Type code 12 selects a CipherEngine over Word32 and 13 one over Word64; any other code
    /// throws ArgumentException. The table is handed to the engine and is not kept in a field.
    /// </summary>
    private CipherParams(string name, int typeCode, int width, int depth, int[] table, bool reversed, int rounds)
    {
        this.name = name;
        this.typeCode = typeCode;
        this.width = width;
        this.depth = depth;
        this.reversed = reversed;
        this.rounds = rounds;

        if (typeCode == 12)
        {
            engine = new CipherEngine<Word32>(typeCode, width, depth, table, reversed, rounds);
        }
        else if (typeCode == 13)
        {
            engine = new CipherEngine<Word64>(typeCode, width, depth, table, reversed, rounds);
        }
        else
        {
            throw new ArgumentException();
        }
    }

    public string Name => name;
}
