/// <summary>
/// The power of its system's base unit that a derived unit stands for (Power3: cubed).
/// </summary>
internal enum OptionLevel
{
    PowerMinus3 = -3,
    PowerMinus2 = -2,
    PowerMinus1 = -1,
    Level3 = 3,
    Power3 = 3
}
