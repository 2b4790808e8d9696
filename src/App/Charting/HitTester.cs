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
    public static partial class HitTester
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
