/*
 * Makes the mouse wheel scroll a ScrollViewer sideways when the attached flag is set on it.
 * Setting the flag to true subscribes a PreviewMouseWheel handler, and setting it to false removes
 * that handler by passing the same cached delegate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
#nullable disable
namespace App.Charting
{
  public static class HorizontalWheelScrolling
  {
    public static readonly DependencyProperty EnableHorizontalMouseWheelScrollingProperty = DependencyProperty.RegisterAttached(ResponseCacheTables.zeu(9453234), typeof (bool), typeof (HorizontalWheelScrolling), new PropertyMetadata((object) false, new PropertyChangedCallback(HorizontalWheelScrolling.OnEnableHorizontalMouseWheelScrollingChanged)));

    public static bool GetEnableHorizontalMouseWheelScrolling(DependencyObject element)
    {
      return (bool) element.GetValue(HorizontalWheelScrolling.EnableHorizontalMouseWheelScrollingProperty);
    }

    public static void SetEnableHorizontalMouseWheelScrolling(
      DependencyObject element,
      bool value)
    {
      element.SetValue(HorizontalWheelScrolling.EnableHorizontalMouseWheelScrollingProperty, (object) value);
    }

    /// <summary>
    /// Elements that are not ScrollViewers ignore the flag.
    /// </summary>
    private static void OnEnableHorizontalMouseWheelScrollingChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
    {
      ScrollViewer scrollViewer = element as ScrollViewer;
      if (scrollViewer == null)
        return;
      if ((bool) e.NewValue)
        scrollViewer.PreviewMouseWheel += HorizontalWheelScrolling.PreviewWheelHandlerCache.PreviewMouseWheelHandler ?? (HorizontalWheelScrolling.PreviewWheelHandlerCache.PreviewMouseWheelHandler = new MouseWheelEventHandler(HorizontalWheelScrolling.OnPreviewMouseWheel));
      else
        scrollViewer.PreviewMouseWheel -= HorizontalWheelScrolling.PreviewWheelHandlerCache.PreviewMouseWheelHandler ?? (HorizontalWheelScrolling.PreviewWheelHandlerCache.PreviewMouseWheelHandler = new MouseWheelEventHandler(HorizontalWheelScrolling.OnPreviewMouseWheel));
    }

    private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
      ScrollViewer scrollViewer = sender as ScrollViewer;
      if (scrollViewer == null)
        return;
      // Integer division turns one standard notch of 120 into 24 units; a positive delta, which
      // comes from rolling forward, scrolls left. Marking the event handled keeps the
      // ScrollViewer's own wheel handling from also scrolling vertically.
      scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - e.Delta / 5);
      e.Handled = true;
    }

    /// <summary>
    /// One delegate shared by every ScrollViewer that turns the flag on.
    /// </summary>
    private static class PreviewWheelHandlerCache
    {
      public static MouseWheelEventHandler PreviewMouseWheelHandler;
    }
  }
}
