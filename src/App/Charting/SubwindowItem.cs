using System.Text.Json;
using System.Windows.Controls;

namespace App.Charting
{
    /// <summary>
    /// A widget inside a subwindow: the widget, the border that places it on the subwindow's
    /// canvas, and its position and size, which Serialize writes with the widget's name and kind.
    /// </summary>
    public sealed class SubwindowItem
    {
        public IChartHost Control;

        public Border Border;

        public string Name;

        public LayoutKind Kind;

        public double X;

        public double Y;

        public double Width;

        public double Height;

        public SubwindowItem(IChartHost control, Border border, double x, double y, double width, double height)
        {
            Control = control;
            Border = border;
            Name = control.GetTitle();
            Kind = control.GetLayoutKind();
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public SubwindowItem(string json)
        {
            State state = JsonSerializer.Deserialize<State>(json, JsonOptions.Options);
            Name = state.name;
            Kind = state.kind;
            X = state.x;
            Y = state.y;
            Width = state.width;
            Height = state.height;
        }

        public string Serialize()
        {
            State state = new State { name = Control?.GetTitle() ?? Name, kind = Kind, x = X, y = Y, width = Width, height = Height };
            return JsonSerializer.Serialize(state, JsonOptions.Options);
        }

        private sealed class State
        {
            public string name { get; set; }
            public LayoutKind kind { get; set; }
            public double x { get; set; }
            public double y { get; set; }
            public double width { get; set; }
            public double height { get; set; }
        }
    }
}
