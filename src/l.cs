/// <summary>
/// An entry of the CCP master, stored by its id.
/// </summary>
internal sealed class l
{
}
