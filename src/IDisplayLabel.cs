/// <summary>
/// Marks a key or packet part that carries a printable form.
/// </summary>
internal interface IDisplayLabel
{
}
