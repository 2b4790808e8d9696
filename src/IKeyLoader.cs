/// <summary>
/// Loads a key for a key-exchange group.
/// </summary>
internal interface IKeyLoader
{
}
