/// <summary>
/// An entry of a key ring's item list.
/// </summary>
internal abstract class ItemValue
{
}
