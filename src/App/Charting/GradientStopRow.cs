using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// One row of the gradient stop editor: the range's colour, its start value and a button that
    /// removes the row.
    /// </summary>
    public sealed class GradientStopRow : StackPanel
    {
        private readonly GradientStopEditor owner;

        private readonly ColorPickerControl colorPicker = new ColorPickerControl();

        private readonly TextBox startValueBox = new TextBox { Width = 70, Margin = new Thickness(4, 0, 4, 0), VerticalContentAlignment = VerticalAlignment.Center };

        public GradientStopRow(GradientStopEditor owner, UiHelper.ColorKind kind)
        {
            this.owner = owner;
            Orientation = Orientation.Horizontal;
            Margin = new Thickness(0, 2, 0, 2);
            colorPicker.SetTheme(kind);
            var removeButton = new Button { Content = "X", Width = 22 };
            removeButton.Click += (sender, e) => this.owner.RemoveRow(this);
            Children.Add(colorPicker);
            Children.Add(startValueBox);
            Children.Add(removeButton);
            startValueBox.Text = "0";
        }

        public Color Color { get; private set; }

        public double StartValue { get; private set; }

        public void SetValues(Color color, double startValue)
        {
            colorPicker.SelectedColor = color;
            startValueBox.Text = startValue.ToString(CultureInfo.CurrentCulture);
            Color = color;
            StartValue = startValue;
        }

        /// <summary>
        /// Reads the row's colour and start value; false when the start value is not a number.
        /// </summary>
        public bool TryReadValues()
        {
            if (!double.TryParse(startValueBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value))
            {
                return false;
            }
            Color = colorPicker.SelectedColor;
            StartValue = value;
            return true;
        }
    }
}
