/// <summary>
/// The record layout a parameter item is stored with.
/// </summary>
internal sealed class LayoutRecord
{
}
