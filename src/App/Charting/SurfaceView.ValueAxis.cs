using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;

namespace App.Charting;

public sealed partial class SurfaceView
{
    /// <summary>
    /// One axis of the surface's box (world 0..1000 along X and Y, 0..800 along Z): its tick labels
    /// on the two edges it runs along, its title, and a grid line at each tick. Only the edge on
    /// the side the viewer faces shows its labels.
    /// </summary>
    private sealed partial class ValueAxis
    {
        /// <summary>The count of ticks of an axis given by its range only.</summary>
        private const int RangeTickCount = 6;

        private void Initialize(string title, string format, double[] values, AxisKind kind, SurfaceView owner)
        {
            this.title = title;
            this.format = format;
            this.kind = kind;
            this.owner = owner;
            SetTicks(values);
        }

        private void Initialize(string title, string format, double minimum, double maximum, AxisKind kind, SurfaceView owner)
        {
            this.title = title;
            this.format = format;
            this.kind = kind;
            this.owner = owner;
            double[] ticks = new double[RangeTickCount];
            for (int i = 0; i < RangeTickCount; i++)
            {
                ticks[i] = minimum + (maximum - minimum) * i / (RangeTickCount - 1);
            }
            SetTicks(ticks);
        }

        public double GetMinimum() => minimum;

        public double GetMaximum() => maximum;

        /// <summary>Takes new breakpoints (a table axis) and draws them.</summary>
        public void SetValues(double[] values)
        {
            SetTicks(values);
            Redraw();
        }

        public void SetFormat(string format)
        {
            this.format = format;
            Redraw();
        }

        /// <summary>Takes the axis's labels and grid lines off the view.</summary>
        public void Remove()
        {
            titleTicks?.Remove();
            startTicks?.Remove();
            endTicks?.Remove();
            titleTicks = null;
            startTicks = null;
            endTicks = null;
            if (gridLines != null)
            {
                foreach (Polyline line in gridLines)
                {
                    owner.surfaceCanvas.Children.Remove(line);
                }
                gridLines = null;
            }
        }

        private void SetTicks(double[] ticks)
        {
            Remove();
            values = ticks;
            tickValues = ticks;
            tickCount = ticks.Length;
            minimum = ticks[0];
            maximum = ticks[^1];
            titleTicks = new TickSet(owner.surfaceCanvas, 1);
            startTicks = new TickSet(owner.surfaceCanvas, tickCount);
            endTicks = new TickSet(owner.surfaceCanvas, tickCount);
            gridLines = new Polyline[tickCount];
            for (int i = 0; i < tickCount; i++)
            {
                gridLines[i] = new Polyline
                {
                    IsHitTestVisible = false,
                    Stroke = Brushes.LightGray,
                    StrokeThickness = 0.5
                };
                owner.surfaceCanvas.Children.Add(gridLines[i]);
            }
        }

        /// <summary>
        /// Where tick value lies along the axis in world units: the table axes as the mesh lays
        /// them out (the secondary axis runs from 1000 down to 0), the value axis over 0..800.
        /// </summary>
        private double ToWorld(double value)
        {
            double span = maximum - minimum;
            double fraction = span == 0.0 ? 0.0 : (value - minimum) / span;
            switch (kind)
            {
                case AxisKind.X:
                    return fraction * 1000.0;
                case AxisKind.Y:
                    return 1000.0 - fraction * 1000.0;
                default:
                    return fraction * 800.0;
            }
        }

        /// <summary>
        /// The world point of a tick on the start edge (first) or the end edge (second), pushed
        /// outward from the box by offset.
        /// </summary>
        private Point3D EdgePoint(double position, bool start, double offset)
        {
            switch (kind)
            {
                case AxisKind.X:
                    return new Point3D(position, start ? -offset : 1000.0 + offset, 0.0);
                case AxisKind.Y:
                    return new Point3D(start ? -offset : 1000.0 + offset, position, 0.0);
                default:
                    return start ? new Point3D(-offset, -offset, position) : new Point3D(1000.0 + offset, 1000.0 + offset, position);
            }
        }

        /// <summary>Whether the start edge faces the viewer (the front for X and Z, the left for Y).</summary>
        private bool StartEdgeVisible()
        {
            switch (kind)
            {
                case AxisKind.X:
                    return owner.facingFront;
                case AxisKind.Y:
                    return !owner.facingRight;
                default:
                    return owner.facingFront;
            }
        }

        /// <summary>
        /// Projects the labels and grid lines with the view's current camera; nothing is drawn while
        /// the view has no projection yet.
        /// </summary>
        public void Redraw()
        {
            if (owner == null || titleTicks == null)
            {
                return;
            }
            Matrix3D transform = ProjectionHelper.GetWorldToScreenTransform(owner.modelVisual, out _, out bool success);
            if (!success)
            {
                return;
            }
            bool start = StartEdgeVisible();
            TickSet shown = start ? startTicks : endTicks;
            TickSet hidden = start ? endTicks : startTicks;
            hidden.SetVisible(false);
            for (int i = 0; i < tickCount; i++)
            {
                double position = ToWorld(tickValues[i]);
                shown.Place(i, tickValues[i].ToString(format), Project(EdgePoint(position, start, 60.0), transform));
                PointCollection points = gridLines[i].Points;
                points.Clear();
                if (kind == AxisKind.Z)
                {
                    // Around the two back walls at the tick's height.
                    double backX = owner.facingRight ? 0.0 : 1000.0;
                    double backY = owner.facingFront ? 1000.0 : 0.0;
                    points.Add(Project(new Point3D(1000.0 - backX, backY, position), transform));
                    points.Add(Project(new Point3D(backX, backY, position), transform));
                    points.Add(Project(new Point3D(backX, 1000.0 - backY, position), transform));
                }
                else
                {
                    // Across the floor of the box.
                    points.Add(Project(EdgePoint(position, true, 0.0), transform));
                    points.Add(Project(EdgePoint(position, false, 0.0), transform));
                }
            }
            double middle = kind == AxisKind.Z ? 400.0 : 500.0;
            titleTicks.Place(0, title, Project(EdgePoint(middle, start, 160.0), transform));
        }

        private static Point Project(Point3D world, Matrix3D transform)
        {
            Point3D screen = Point3D.Multiply(world, transform);
            return new Point(screen.X, screen.Y);
        }
    }
}
