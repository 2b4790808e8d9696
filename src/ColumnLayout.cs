/// <summary>
/// Layout of a precomputed point table.
/// </summary>
internal sealed class ColumnLayout
{
}
