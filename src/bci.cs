/// <summary>
/// Marks a block cipher state that can be cloned and reset.
/// </summary>
internal interface bci
{
}
