internal class KeyedGrouping
{
}
