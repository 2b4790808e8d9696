using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// A colour range of a gauge: its colour from its start value up to the next range's start.
    /// </summary>
    public sealed class GradientStop2
    {
        public Color color;

        public double startValue;

        public GradientStop2()
        {
        }

        public GradientStop2(Color color, double startValue)
        {
            this.color = color;
            this.startValue = startValue;
        }
    }
}
