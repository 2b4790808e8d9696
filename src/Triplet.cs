/// <summary>
/// Mutable holder for three unsigned integers given at construction.
/// </summary>
internal sealed class Triplet {
    internal uint First;
    internal uint Second;
    internal uint Third;
    internal Triplet(uint first, uint second, uint third) {
        First = first;
        Second = second;
        Third = third;
    }
}
