using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting
{
    /// <summary>
    /// Finds what the pointer is over on a page or in a subwindow (a widget's title bar, its
    /// right or bottom edge, or its body) and moves or resizes the widget that is dragged.
    /// </summary>
    public static class HitTester
    {
        /// <summary>What a press at the pointer would do, and the cursor that shows it.</summary>
        public enum LayoutMode
        {
            None,
            Default,
            Normal,
            Arrow,
            Move,
            ResizeHorizontal,
            ResizeVertical,
            ResizeRow,
            ResizeColumn,
            SizeWE,
            Predefined,
            Metric,
            TR,
            bmh
        }

        /// <summary>The height of a widget's title bar and the width of its grab edges.</summary>
        private const double TitleHeight = 15;
        private const double EdgeWidth = 6;
        private const double MinimumSize = 20;

        public static System.Windows.Input.Cursor GetCursor(LayoutMode mode)
        {
            switch (mode)
            {
                case LayoutMode.Move:
                    return Cursors.SizeAll;
                case LayoutMode.ResizeHorizontal:
                case LayoutMode.ResizeColumn:
                case LayoutMode.SizeWE:
                    return Cursors.SizeWE;
                case LayoutMode.ResizeVertical:
                case LayoutMode.ResizeRow:
                    return Cursors.SizeNS;
                default:
                    return Cursors.Arrow;
            }
        }

        /// <summary>Over a widget's body: a hand where the widget takes clicks, else the arrow.</summary>
        public static System.Windows.Input.Cursor GetCursor(LayoutKind kind)
        {
            return kind == LayoutKind.Subwindow || kind == LayoutKind.Gauge || kind == LayoutKind.SegmentGauge ? Cursors.Arrow : Cursors.Hand;
        }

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

        private static bool Step(LayoutMode mode, Vector delta, ref double left, ref double top, ref double width, ref double height)
        {
            switch (mode)
            {
                case LayoutMode.Move:
                    left = Math.Max(0, left + delta.X);
                    top = Math.Max(0, top + delta.Y);
                    return true;
                case LayoutMode.ResizeHorizontal:
                case LayoutMode.SizeWE:
                    width = Math.Max(MinimumSize, width + delta.X);
                    return true;
                case LayoutMode.ResizeVertical:
                    height = Math.Max(MinimumSize, height + delta.Y);
                    return true;
                default:
                    return false;
            }
        }
    }
}
