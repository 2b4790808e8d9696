/// <summary>
/// The service a ServicePair2 holds.
/// </summary>
internal sealed class vg
{
}
