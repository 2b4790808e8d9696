/// <summary>
/// The display preferences of a record.
/// </summary>
public sealed class Preferences : DescribedBase
{
}
