/// <summary>
/// An entry that can stand in a key ring or packet sequence.
/// </summary>
internal interface IItem
{
}
