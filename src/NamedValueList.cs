/// <summary>
/// A named list of values.
/// </summary>
public sealed class NamedValueList : ShortNamedSpec
{
}
