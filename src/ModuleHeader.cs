/// <summary>
/// The HEADER node of an ASAP2 project.
/// </summary>
public sealed class ModuleHeader : DescribedBase
{
}
