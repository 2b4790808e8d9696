/// <summary>
/// Base of the classes that are used through one shared instance.
/// </summary>
internal abstract class SingletonBase
{
}
