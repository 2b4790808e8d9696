using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
    /// <summary>The hit tests and drags of the page's and the subwindows' widgets.</summary>
    public static partial class HitTester
    {
        public static LayoutMode HitTest(List<ChildControlHost> items, Point point, out ChildControlHost hovered)
        {
            for (int i = (items?.Count ?? 0) - 1; i >= 0; i--)
            {
                ChildControlHost host = items[i];
                LayoutMode mode = HitTest(new Rect(host.SavedLeft, host.SavedTop, host.SavedWidth, host.SavedHeight), point);
                if (mode != LayoutMode.None)
                {
                    hovered = host;
                    return mode;
                }
            }
            hovered = null;
            return LayoutMode.None;
        }

        public static LayoutMode HitTest(List<SubwindowItem> items, Point point, out SubwindowItem hovered)
        {
            for (int i = (items?.Count ?? 0) - 1; i >= 0; i--)
            {
                SubwindowItem item = items[i];
                Rect bounds = new Rect(item.X, item.Y, item.Width, item.Height);
                if (bounds.Contains(point))
                {
                    hovered = item;
                    LayoutMode mode = HitTest(bounds, point);
                    // A subwindow's widgets have no title bar: their body moves them.
                    return mode == LayoutMode.None ? LayoutMode.Move : mode;
                }
            }
            hovered = null;
            return LayoutMode.None;
        }

        /// <summary>The right edge resizes the width, the bottom edge the height, the title bar moves.</summary>
        private static LayoutMode HitTest(Rect bounds, Point point)
        {
            if (!bounds.Contains(point))
                return LayoutMode.None;
            if (point.X >= bounds.Right - EdgeWidth)
                return LayoutMode.ResizeHorizontal;
            if (point.Y >= bounds.Bottom - EdgeWidth)
                return LayoutMode.ResizeVertical;
            if (point.Y <= bounds.Top + TitleHeight)
                return LayoutMode.Move;
            return LayoutMode.None;
        }

        /// <summary>The topmost widget under the point other than the one excluded.</summary>
        public static ChildControlHost FindControlAt(Point point, List<ChildControlHost> items, ChildControlHost excluded)
        {
            for (int i = (items?.Count ?? 0) - 1; i >= 0; i--)
            {
                ChildControlHost host = items[i];
                if (host != excluded && new Rect(host.SavedLeft, host.SavedTop, host.SavedWidth, host.SavedHeight).Contains(point))
                    return host;
            }
            return null;
        }

        /// <summary>Moves or resizes the dragged widget by the pointer's step, keeping it on the page.</summary>
        public static void ApplyDrag(Point point, Vector delta, LayoutMode mode, ChildControlHost dragged, List<ChildControlHost> items)
        {
            double left = dragged.SavedLeft, top = dragged.SavedTop, width = dragged.SavedWidth, height = dragged.SavedHeight;
            if (!Step(mode, delta, ref left, ref top, ref width, ref height))
                return;
            dragged.SetBounds(left, top, width, height);
            dragging = true;
        }

        public static void Move(Vector offset, LayoutMode mode, SubwindowItem item)
        {
            if (!Step(mode, offset, ref item.X, ref item.Y, ref item.Width, ref item.Height))
                return;
            item.Control.ApplySize(0, 0, item.Width, item.Height);
            Canvas.SetLeft(item.Border, item.X);
            Canvas.SetTop(item.Border, item.Y);
        }

        /// <summary>A finished move or resize leaves the layout to be saved.</summary>
        public static void CompleteDrag()
        {
            if (dragging)
                MainWindow2.GetLayout()?.SetDirty(true);
            dragging = false;
        }

        private static bool dragging;
    }
}
