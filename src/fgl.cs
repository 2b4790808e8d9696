/// <summary>
/// The current item of a GuardedSource.
/// </summary>
internal sealed class fgl
{
}
