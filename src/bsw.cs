/// <summary>
/// The detail a StatusRecord holds.
/// </summary>
internal sealed class bsw
{
}
