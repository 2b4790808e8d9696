/// <summary>
/// A conversion between a unit and its base unit.
/// </summary>
internal interface IMapping
{
}
