/// <summary>
/// A list of module parameters (MOD_PAR entries).
/// </summary>
public sealed class ParameterList : DescribedBase
{
}
