/// <summary>
/// Gives fourteen ConstantTypes entries numbered names, Algorithm01 through Algorithm14. Each field
/// holds the same DataNode reference as its source and is read once, when the class initializes.
/// The class is abstract and has only these static fields, so callers reach it only through them.
/// </summary>
internal abstract class AlgorithmIdentifiers
{
    public static readonly DataNode Algorithm01 = ConstantTypes.rle;
    public static readonly DataNode Algorithm02 = ConstantTypes.rlf;
    public static readonly DataNode Algorithm03 = ConstantTypes.rlg;
    public static readonly DataNode Algorithm04 = ConstantTypes.rlh;
    public static readonly DataNode Algorithm05 = ConstantTypes.rli;
    public static readonly DataNode Algorithm06 = ConstantTypes.rlj;
    public static readonly DataNode Algorithm07 = ConstantTypes.rlk;
    public static readonly DataNode Algorithm08 = ConstantTypes.rll;
    public static readonly DataNode Algorithm09 = ConstantTypes.rlm;
    public static readonly DataNode Algorithm10 = ConstantTypes.rln;
    public static readonly DataNode Algorithm11 = ConstantTypes.rlo;
    public static readonly DataNode Algorithm12 = ConstantTypes.rlp;
    public static readonly DataNode Algorithm13 = ConstantTypes.rlq;
    public static readonly DataNode Algorithm14 = ConstantTypes.rlx;
}
