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

    /// <summary>
    /// Turning auto-scroll on listens to the element's scroll changes; turning it off stops.
    /// </summary>
    private static void OnAutoScrollChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!(d is UIElement element))
        {
            return;
        }
        element.RemoveHandler(System.Windows.Controls.ScrollViewer.ScrollChangedEvent, new System.Windows.Controls.ScrollChangedEventHandler(OnScrollChanged));
        if ((bool)e.NewValue)
        {
            element.AddHandler(System.Windows.Controls.ScrollViewer.ScrollChangedEvent, new System.Windows.Controls.ScrollChangedEventHandler(OnScrollChanged));
        }
    }

    /// <summary>
    /// When the content grows (the extent differs from the last one seen), the list scrolls to
    /// its end, unless the user had scrolled away from the end before it grew.
    /// </summary>
    private static void OnScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
    {
        if (!(sender is DependencyObject element) || !(e.OriginalSource is System.Windows.Controls.ScrollViewer viewer))
        {
            return;
        }
        double lastExtent = (double)element.GetValue(LastExtentProperty);
        if (e.ExtentHeight != lastExtent)
        {
            element.SetValue(LastExtentProperty, e.ExtentHeight);
            if (e.VerticalOffset + e.ViewportHeight >= lastExtent - 1.0)
            {
                viewer.ScrollToEnd();
            }
        }
    }
}
