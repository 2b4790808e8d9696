/// <summary>
/// Key and output sizes that the cipher engine supports.
/// </summary>
internal enum Variant
{
    Size128,
    Size128Extended,
    Size192,
    Size256
}
