/// <summary>
/// Abstract holder of six DataNode constants, each an alias, in order, of ConstantTypes.Node16 to
/// Node21.
/// </summary>
internal abstract class WellKnownFormats {
    public static readonly DataNode Format01 = ConstantTypes.Node16;
    public static readonly DataNode Format02 = ConstantTypes.Node17;
    public static readonly DataNode Format03 = ConstantTypes.Node18;
    public static readonly DataNode Format04 = ConstantTypes.Node19;
    public static readonly DataNode Format05 = ConstantTypes.Node20;
    public static readonly DataNode Format06 = ConstantTypes.Node21;
}
