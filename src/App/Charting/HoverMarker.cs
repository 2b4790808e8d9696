using System.Windows;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>The dot a table grid puts where the live value of its axes lies.</summary>
    public sealed class HoverMarker
    {
        private const double Size = 10;

        private readonly UIElement element = FontHelper.CreateShape(FontHelper.ShapeKind.Circle, BrushFactory.CreateBrush(Colors.Red), Size);

        public UIElement GetElement() => element;

        public double GetSize() => Size;
    }
}
