/// <summary>
/// What an acquisition list builder has visited.
/// </summary>
internal sealed class VisitTracker
{
}
