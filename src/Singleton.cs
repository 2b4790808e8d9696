/// <summary>
/// A single shared instance, created when the type is initialised.
/// </summary>
internal sealed class Singleton : SingletonBase
{
    public static readonly Singleton Instance = new Singleton();
}
