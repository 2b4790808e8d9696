/// <summary>
/// Marks an object whose state can be set back for reuse.
/// </summary>
internal interface IResettable
{
}
