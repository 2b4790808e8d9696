/// <summary>
/// The kind of a FormattableValue; no named kind is used.
/// </summary>
internal enum FormatKind
{
}
