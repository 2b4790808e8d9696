internal class GroupedItems
{
}
