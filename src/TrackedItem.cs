/// <summary>
/// One item of a TrackedItemList.
/// </summary>
internal sealed class TrackedItem
{
}
