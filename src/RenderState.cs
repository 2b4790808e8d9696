using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// Hosts the one drawing of a chart's trace as its visual child: the line segments handed to it
/// are drawn into a new DrawingVisual that replaces the previous one.
/// </summary>
public sealed partial class RenderState : UIElement
{
    private Visual child;

    private List<Tuple<Point, Point>> segments = new List<Tuple<Point, Point>>();

    /// <summary>
    /// The levels at the top and bottom edge of the plot; a level's y is
    /// (level - bdkz) * height / bdkz.bdky(). Digital traces run from 1 (top) to 0 (bottom).
    /// </summary>
    public LevelRange bdkz { get; set; } = new LevelRange(1, 0);

    /// <summary>
    /// Count and lookup both come from CurrentChild, so there is zero or one child.
    /// </summary>
    protected override int VisualChildrenCount
    {
        get { return CurrentChild() != null ? 1 : 0; }
    }

    protected override Visual GetVisualChild(int index)
    {
        return CurrentChild();
    }

    public Visual CurrentChild()
    {
        return child;
    }

    /// <summary>
    /// Replaces the hosted visual (null removes it).
    /// </summary>
    public void SetChild(Visual visual)
    {
        if (child != null)
        {
            RemoveVisualChild(child);
        }
        child = visual;
        if (child != null)
        {
            AddVisualChild(child);
        }
    }

    /// <summary>
    /// Takes the line segments (start and end points, in plot coordinates) the next drawing shows.
    /// </summary>
    public void bdis(List<Tuple<Point, Point>> lineSegments)
    {
        segments = lineSegments ?? new List<Tuple<Point, Point>>();
    }

    /// <summary>
    /// Draws the segments with the pen into a new visual, hosts it in place of the old one and
    /// returns it. Runs on the UI thread.
    /// </summary>
    public DrawingVisual njhgvfr(Pen pen)
    {
        DrawingVisual visual = new DrawingVisual();
        using (DrawingContext context = visual.RenderOpen())
        {
            foreach (Tuple<Point, Point> segment in segments)
            {
                context.DrawLine(pen, segment.Item1, segment.Item2);
            }
        }
        SetChild(visual);
        return visual;
    }
}
