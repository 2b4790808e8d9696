/// <summary>
/// The source a displayable item reads from.
/// </summary>
public sealed class DataSource : DescribedBase
{
}
