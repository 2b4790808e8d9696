/// <summary>
/// A bit string that can be read while parsing.
/// </summary>
internal interface gp
{
}
