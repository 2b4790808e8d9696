/// <summary>
/// The settings of the CCP master.
/// </summary>
internal sealed class btb
{
}
