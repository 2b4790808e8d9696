/// <summary>
/// The state a StateHolder2 creates for itself.
/// </summary>
internal sealed class jy
{
}
