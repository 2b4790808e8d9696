/// <summary>
/// A marker exposed through one shared static instance.
/// </summary>
internal sealed class Singleton2 : MarkerBase
{
    public static readonly Singleton2 Instance = new Singleton2();
}
