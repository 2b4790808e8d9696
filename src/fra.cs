/// <summary>
/// The key of TypeRegistry2.
/// </summary>
internal sealed class fra
{
}
