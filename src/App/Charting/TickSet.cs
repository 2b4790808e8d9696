namespace App.Charting;

/// <summary>
/// The tick labels of one axis of the 3-D surface view. The view declares its sets but draws its
/// ticks directly, so nothing is held here.
/// </summary>
public sealed class TickSet
{
}
