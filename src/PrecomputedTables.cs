internal class PrecomputedTables
{
}
