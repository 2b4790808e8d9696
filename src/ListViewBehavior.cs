using System.Windows;

public static partial class ListViewBehavior
{
    /// <summary>
    /// Defaults to false, so lists do not auto-scroll until this is set. Every change runs
    /// OnAutoScrollChanged.
    /// </summary>
    public static readonly DependencyProperty AutoScrollProperty = DependencyProperty.RegisterAttached(
        ResponseCacheTables.Get(2079582545),
        typeof(bool),
        typeof(ListViewBehavior),
        new PropertyMetadata(false, new PropertyChangedCallback(OnAutoScrollChanged)));

    /// <summary>
    /// Private per-element storage that starts at 0.
    /// </summary>
    private static readonly DependencyProperty LastExtentProperty = DependencyProperty.RegisterAttached(
        ResponseCacheTables.Get(99156475),
        typeof(double),
        typeof(ListViewBehavior),
        new PropertyMetadata(0d));
}
