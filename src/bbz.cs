/// <summary>
/// The value type of KeyedResults.
/// </summary>
public sealed class bbz
{
}
