/*
 * Lets the user reorder EditableTab items in an ItemsControl by dragging them, with an insertion
 * marker and auto-scrolling near the edges. Setting the attached flag to true on an ItemsControl
 * subscribes six handlers, and setting it to false removes them. A left press records the start
 * point and looks up the enclosing ScrollViewer and a sibling Canvas that serves as the marker. A
 * move past the system drag distance starts DoDragDrop with the tab under the pointer. DragOver
 * then scrolls and places the marker, and PreviewDrop moves the tab inside the ItemsSource list.
 * All drag state lives in static fields, so every control that turns the flag on shares it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
#nullable disable
namespace App.Charting
{
  public static partial class DragDropScrolling
  {
    /// <summary>
    /// Attached bool flag that defaults to false; each change runs OnIsDragDropEnabledChanged,
    /// which adds or removes the handlers.
    /// </summary>
    public static readonly DependencyProperty IsDragDropEnabledProperty = DependencyProperty.RegisterAttached(ResponseCacheTables.zeu(1995857858), typeof (bool), typeof (DragDropScrolling), new PropertyMetadata((object) false, new PropertyChangedCallback(DragDropScrolling.OnIsDragDropEnabledChanged)));
    /// <summary>
    /// Set on every left press; it is null when the control has no ScrollViewer ancestor, and
    /// DragOver then skips auto-scrolling.
    /// </summary>
    private static ScrollViewer dragScrollViewer;
    /// <summary>
    /// The first Canvas that shares the control's visual parent, set on every press; when it is
    /// null, every marker step is skipped.
    /// </summary>
    private static Canvas dropIndicator;
    /// <summary>
    /// Distance from either edge of the scroll viewer inside which DragOver scrolls, in
    /// device-independent units.
    /// </summary>
    private static double edgeScrollMargin = 40.0;
    /// <summary>
    /// Horizontal offset change applied by each DragOver event that falls inside an edge margin.
    /// </summary>
    private static double scrollStep = 10.0;
    private static Point dragStartPoint;
    /// <summary>
    /// Stays true while DoDragDrop is running, so moves during a drag cannot start a second drag,
    /// and the button-up handler can tell a drag from a click.
    /// </summary>
    private static bool isDragging = false;

    public static bool GetIsDragDropEnabled(DependencyObject element)
    {
      return (bool) element.GetValue(DragDropScrolling.IsDragDropEnabledProperty);
    }

    public static void SetIsDragDropEnabled(DependencyObject element, bool value)
    {
      element.SetValue(DragDropScrolling.IsDragDropEnabledProperty, (object) value);
    }

    /// <summary>
    /// Only ItemsControl targets are handled; any other element ignores the flag. Each delegate is
    /// created once and cached, so the removal passes the same instance that the subscription
    /// added.
    /// </summary>
    private static void OnIsDragDropEnabledChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
    {
      ItemsControl itemsControl = element as ItemsControl;
      if (itemsControl == null)
        return;
      if ((bool) e.NewValue)
      {
        itemsControl.PreviewMouseLeftButtonDown += DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonDownHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonDownHandler = new MouseButtonEventHandler(DragDropScrolling.OnPreviewMouseLeftButtonDown));
        itemsControl.PreviewMouseLeftButtonUp += DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonUpHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonUpHandler = new MouseButtonEventHandler(DragDropScrolling.OnPreviewMouseLeftButtonUp));
        itemsControl.PreviewMouseMove += DragDropScrolling.DragDropHandlerCache.PreviewMouseMoveHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewMouseMoveHandler = new MouseEventHandler(DragDropScrolling.OnPreviewMouseMove));
        itemsControl.PreviewQueryContinueDrag += DragDropScrolling.DragDropHandlerCache.PreviewQueryContinueDragHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewQueryContinueDragHandler = new QueryContinueDragEventHandler(DragDropScrolling.OnPreviewQueryContinueDrag));
        itemsControl.DragOver += DragDropScrolling.DragDropHandlerCache.DragOverHandler ?? (DragDropScrolling.DragDropHandlerCache.DragOverHandler = new DragEventHandler(DragDropScrolling.OnDragOver));
        itemsControl.PreviewDrop += DragDropScrolling.DragDropHandlerCache.PreviewDropHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewDropHandler = new DragEventHandler(DragDropScrolling.OnPreviewDrop));
      }
      else
      {
        itemsControl.PreviewMouseLeftButtonDown -= DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonDownHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonDownHandler = new MouseButtonEventHandler(DragDropScrolling.OnPreviewMouseLeftButtonDown));
        itemsControl.PreviewMouseLeftButtonUp -= DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonUpHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewLeftButtonUpHandler = new MouseButtonEventHandler(DragDropScrolling.OnPreviewMouseLeftButtonUp));
        itemsControl.PreviewMouseMove -= DragDropScrolling.DragDropHandlerCache.PreviewMouseMoveHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewMouseMoveHandler = new MouseEventHandler(DragDropScrolling.OnPreviewMouseMove));
        itemsControl.PreviewQueryContinueDrag -= DragDropScrolling.DragDropHandlerCache.PreviewQueryContinueDragHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewQueryContinueDragHandler = new QueryContinueDragEventHandler(DragDropScrolling.OnPreviewQueryContinueDrag));
        itemsControl.DragOver -= DragDropScrolling.DragDropHandlerCache.DragOverHandler ?? (DragDropScrolling.DragDropHandlerCache.DragOverHandler = new DragEventHandler(DragDropScrolling.OnDragOver));
        itemsControl.PreviewDrop -= DragDropScrolling.DragDropHandlerCache.PreviewDropHandler ?? (DragDropScrolling.DragDropHandlerCache.PreviewDropHandler = new DragEventHandler(DragDropScrolling.OnPreviewDrop));
      }
    }

    /// <summary>A press on a tab notes where a drag would start and which strip it is in.</summary>
    private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // A null argument gives a position in root coordinates, which OnPreviewMouseMove subtracts
      // from later positions taken the same way.
      DragDropScrolling.dragStartPoint = e.GetPosition((IInputElement) null);
      // The upward search starts at the sender itself.
      DragDropScrolling.dragScrollViewer = DragDropScrolling.FindAncestor<ScrollViewer>((DependencyObject) sender);
      DragDropScrolling.dropIndicator = DragDropScrolling.FindSibling<Canvas>((DependencyObject) sender);
    }

    /// <summary>Moving the pressed pointer past the system drag distance drags the tab under it.</summary>
    private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
    {
      if (e.LeftButton != MouseButtonState.Pressed || DragDropScrolling.isDragging)
        return;
      Vector moved = e.GetPosition((IInputElement) null) - DragDropScrolling.dragStartPoint;
      // The drag starts only when either axis reaches its system threshold; with both thresholds
      // at 4, a move of (3, 2) returns here and a move of (5, 0) continues.
      if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
        return;
      // The search walks up from the element actually hit, so a press outside any tab never starts
      // a drag.
      EditableTab tab = DragDropScrolling.FindAncestor<EditableTab>(e.OriginalSource as DependencyObject);
      if (tab == null)
        return;
      DragDropScrolling.isDragging = true;
      try
      {
        // DoDragDrop does not return until the drop or the cancel, and the finally block clears
        // the flag and hides the marker on every outcome, exceptions included.
        DragDrop.DoDragDrop((DependencyObject) sender, new System.Windows.DataObject(typeof (EditableTab), tab), DragDropEffects.Move);
      }
      finally
      {
        DragDropScrolling.isDragging = false;
        if (DragDropScrolling.dropIndicator != null)
          DragDropScrolling.dropIndicator.Visibility = Visibility.Collapsed;
      }
    }

    /// <summary>A dropped tab moves to the place the indicator showed.</summary>
    private static void OnPreviewDrop(object sender, DragEventArgs e)
    {
      ItemsControl itemsControl = sender as ItemsControl;
      EditableTab draggedTab = e.Data.GetData(typeof (EditableTab)) as EditableTab;
      System.Collections.IList tabs = itemsControl?.ItemsSource as System.Collections.IList;
      // Dropping anything that is not an EditableTab, or onto a control with no IList ItemsSource
      // holding that tab, only hides the marker.
      if (draggedTab != null && tabs != null && tabs.Contains(draggedTab))
      {
        int sourceIndex = tabs.IndexOf(draggedTab);
        int targetIndex = DragDropScrolling.GetInsertIndex(itemsControl, e.GetPosition((IInputElement) itemsControl));
        // Removing the source first shifts every later item left by one. For [A,B,C,D], dragging A
        // over D gives 3, which becomes 2, so the result is [B,C,A,D].
        if (targetIndex > sourceIndex)
          --targetIndex;
        tabs.RemoveAt(sourceIndex);
        // A drop past the last tab yields Count, and the clamp keeps the insert position at most
        // the shortened list's length, which appends the tab.
        tabs.Insert(Math.Min(targetIndex, tabs.Count), draggedTab);
      }
      if (DragDropScrolling.dropIndicator != null)
        DragDropScrolling.dropIndicator.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Resets Handled to false when no drag is running; during a drag the flag is left unchanged.
    /// </summary>
    private static void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (!DragDropScrolling.isDragging)
        e.Handled = false;
    }

    private static void OnPreviewQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
    {
      // Escape cancels the drag after the marker is hidden; otherwise the drag goes on to a drop.
      if (!e.EscapePressed)
        return;
      if (DragDropScrolling.dropIndicator != null)
        DragDropScrolling.dropIndicator.Visibility = Visibility.Collapsed;
      // Hiding the marker here matters because a cancelled drag never reaches OnPreviewDrop.
      e.Action = DragAction.Cancel;
    }

    private static void OnDragOver(object sender, DragEventArgs e)
    {
      ItemsControl itemsControl = sender as ItemsControl;
      Point position = e.GetPosition((IInputElement) itemsControl);
      // With a 40 margin and a 500-wide viewer, x = 20 scrolls 10 left, x = 470 scrolls 10 right,
      // and x between 40 and 460 leaves the offset alone. Each DragOver event scrolls one step, so
      // holding the pointer at an edge keeps scrolling.
      if (DragDropScrolling.dragScrollViewer != null)
      {
        Point scrollPosition = e.GetPosition((IInputElement) DragDropScrolling.dragScrollViewer);
        if (scrollPosition.X < DragDropScrolling.edgeScrollMargin)
          DragDropScrolling.dragScrollViewer.ScrollToHorizontalOffset(DragDropScrolling.dragScrollViewer.HorizontalOffset - DragDropScrolling.scrollStep);
        else if (scrollPosition.X > DragDropScrolling.dragScrollViewer.ActualWidth - DragDropScrolling.edgeScrollMargin)
          DragDropScrolling.dragScrollViewer.ScrollToHorizontalOffset(DragDropScrolling.dragScrollViewer.HorizontalOffset + DragDropScrolling.scrollStep);
      }
      EditableTab draggedTab = e.Data.GetData(typeof (EditableTab)) as EditableTab;
      int targetIndex = DragDropScrolling.GetInsertIndex(itemsControl, position);
      // Gives -1 when the dragged tab is not one of this control's generated containers.
      int sourceIndex = DragDropScrolling.IndexOfContainer(itemsControl, draggedTab);
      DragDropScrolling.UpdateDropIndicator(itemsControl, sourceIndex, targetIndex, position);
      // Every DragOver reports Move and marks the event handled, whatever the pointer is over.
      e.Effects = DragDropEffects.Move;
      e.Handled = true;
    }

    /// <summary>
    /// Returns the first item whose right edge lies right of the pointer, or Count when it lies
    /// past all of them. Items without a generated container are skipped. With three 100-wide tabs
    /// from x = 0, x = 150 gives 1 and x = 350 gives 3.
    /// </summary>
    private static int GetInsertIndex(ItemsControl itemsControl, Point position)
    {
      for (int index = 0; index < itemsControl.Items.Count; ++index)
      {
        UIElement container = itemsControl.ItemContainerGenerator.ContainerFromIndex(index) as UIElement;
        if (container != null)
        {
          Point point = container.TransformToAncestor((Visual) itemsControl).Transform(new Point(0.0, 0.0));
          if (position.X < point.X + container.RenderSize.Width)
            return index;
        }
      }
      return itemsControl.Items.Count;
    }

    private static void UpdateDropIndicator(ItemsControl itemsControl, int sourceIndex, int targetIndex, Point position)
    {
      if (DragDropScrolling.dropIndicator == null)
        return;
      // The marker is hidden first and shown again only when a position is computed, so every
      // early return leaves it hidden.
      DragDropScrolling.dropIndicator.Visibility = Visibility.Collapsed;
      // A target of Count, meaning past the last tab, returns here with the marker hidden.
      if (targetIndex < 0 || targetIndex >= itemsControl.Items.Count)
        return;
      UIElement uiElement = itemsControl.ItemContainerGenerator.ContainerFromIndex(targetIndex) as UIElement;
      if (uiElement != null)
      {
        Point point = uiElement.TransformToAncestor((Visual) itemsControl).Transform(new Point(0.0, 0.0));
        Size renderSize = uiElement.RenderSize;
        double width1 = renderSize.Width;
        double num1;
        // Moving left puts the marker at the target's left edge, and moving right puts it at the
        // target's right edge. With a 4-wide marker and a target at x = 200 that is 100 wide, left
        // gives 197 and right gives 301. An equal index means no move, so the marker stays hidden.
        if (sourceIndex > targetIndex)
        {
          num1 = point.X - DragDropScrolling.dropIndicator.Width / 2.0 - 1.0;
        }
        else
        {
          if (sourceIndex < targetIndex)
          {
            num1 = point.X + width1 - DragDropScrolling.dropIndicator.Width / 2.0 + 3.0;
          }
          else
          {
            DragDropScrolling.dropIndicator.Visibility = Visibility.Collapsed;
            return;
          }
        }
        double horizontalOffset = DragDropScrolling.dragScrollViewer.HorizontalOffset;
        // The scroll viewer's current offset is taken off the control-relative x; for example, 301
        // with an offset of 120 gives a left margin of 181.
        DragDropScrolling.dropIndicator.Margin = new Thickness(num1 - horizontalOffset, 0.0, 0.0, 0.0);
        DragDropScrolling.dropIndicator.Visibility = Visibility.Visible;
        return;
      }
      // Reached when the target item has no generated container; the marker is then placed half
      // its width past the right edge of the last container.
      if (itemsControl.Items.Count <= 0)
        return;
      UIElement lastUIElement = itemsControl.ItemContainerGenerator.ContainerFromIndex(itemsControl.Items.Count - 1) as UIElement;
      if (lastUIElement == null)
        return;
      double width2 = lastUIElement.TransformToAncestor((Visual) itemsControl).Transform(new Point(lastUIElement.RenderSize.Width, 0.0)).X + DragDropScrolling.dropIndicator.Width / 2.0;
      double auto = DragDropScrolling.dragScrollViewer.HorizontalOffset;
      DragDropScrolling.dropIndicator.Margin = new Thickness(width2 - auto, 0.0, 0.0, 0.0);
      DragDropScrolling.dropIndicator.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Compares each container by reference, so a match requires the container to be the
    /// EditableTab instance itself.
    /// </summary>
    private static int IndexOfContainer(ItemsControl itemsControl, EditableTab tab)
    {
      for (int index = 0; index < itemsControl.Items.Count; ++index)
      {
        if (object.ReferenceEquals((object) (itemsControl.ItemContainerGenerator.ContainerFromIndex(index) as EditableTab), (object) tab))
          return index;
      }
      return -1;
    }

    /// <summary>
    /// Checks the element itself before its parents, and returns null when no element up to the
    /// root is a T.
    /// </summary>
    private static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
    {
      while (element != null)
      {
        if (element is T ancestor)
          return ancestor;
        element = VisualTreeHelper.GetParent(element);
      }
      return default (T);
    }

    /// <summary>
    /// Returns the first child of the element's visual parent that is a T and is not the element
    /// itself, or null when the element is null or has no parent.
    /// </summary>
    private static T FindSibling<T>(DependencyObject element) where T : DependencyObject
    {
      if (element == null)
        return default (T);
      DependencyObject parent = VisualTreeHelper.GetParent(element);
      if (parent == null)
        return default (T);
      int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
      for (int childIndex = 0; childIndex < childrenCount; ++childIndex)
      {
        DependencyObject child = VisualTreeHelper.GetChild(parent, childIndex);
        if (child is T obj && !object.Equals((object) child, (object) element))
          return obj;
      }
      return default (T);
    }

    /// <summary>
    /// Holds one delegate for each event, shared by every control that turns the flag on.
    /// </summary>
    private static class DragDropHandlerCache
    {
      public static MouseButtonEventHandler PreviewLeftButtonDownHandler;
      public static MouseButtonEventHandler PreviewLeftButtonUpHandler;
      public static MouseEventHandler PreviewMouseMoveHandler;
      public static QueryContinueDragEventHandler PreviewQueryContinueDragHandler;
      public static DragEventHandler DragOverHandler;
      public static DragEventHandler PreviewDropHandler;
    }
  }
}
