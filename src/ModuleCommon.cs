/// <summary>
/// The MOD_COMMON node of an ASAP2 module.
/// </summary>
public sealed class ModuleCommon : DescribedBase
{
}
