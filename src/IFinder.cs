/// <summary>
/// Finds the algorithm identifier that goes with an algorithm name.
/// </summary>
internal interface IFinder
{
}
