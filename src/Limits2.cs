/// <summary>
/// A single shared Limit value of 57.
/// </summary>
internal sealed class Limits2 : Constants
{
    public static readonly int Limit = 57;
}
