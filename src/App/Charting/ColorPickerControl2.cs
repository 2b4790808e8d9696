/*
 * Shows a grid of colour swatch buttons and reports the clicked colour through a callback. The
 * callback is stored by BuildSwatches and is also used by the custom-colour handler. That handler
 * opens a ColorPickerWindow and passes on its colour only when the dialog result is true.
 * BuildSwatches must run before any swatch click, since the click handler calls the stored
 * callback directly.
 */
using Color = System.Windows.Media.Color;
using RadioButton = System.Windows.Controls.RadioButton;
using Panel = System.Windows.Controls.Panel;

namespace App.Charting
{
    /// <summary>
    /// CanvasColourSelector.xaml の相互作用ロジック
    /// </summary>
    public sealed partial class ColorPickerControl2 : System.Windows.Controls.UserControl
    {
        public delegate void ColorSelectedHandler(Color newItem);
        private ColorSelectedHandler onColorSelected;

        public ColorPickerControl2()
        {
            InitializeComponent();
        }

        public void BuildSwatches(System.Collections.Generic.List<Color> colors, ColorSelectedHandler onSelected)
        {
            onColorSelected = onSelected;

            int columns = 10;
            // Ceiling division gives the number of rows: 23 colours give (23 + 9) / 10 = 3 rows.
            int rows = (colors.Count + columns - 1) / columns;

            // 表示用Gridの初期化
            for (int i = 0; i < colors.Count; i++)
            {
                var colDef = new System.Windows.Controls.ColumnDefinition();
                // A 20-pixel cell holds the 15-pixel swatch plus a 2-pixel button margin on each
                // side, which totals 19.
                colDef.Width = new (20);
                ColorGrid.ColumnDefinitions.Add(colDef);
            }
            for (int r = 0; r < rows; r++)
            {
                var rowDef = new System.Windows.Controls.RowDefinition();
                rowDef.Height = new (20);
                ColorGrid.RowDefinitions.Add(rowDef);
            }


            // 色ボタンの生成
            int col = 0, row = 0;
            for (int i = 0; i < colors.Count; i++)
            {
                var button = new System.Windows.Controls.Button();
                var filler = new System.Windows.Shapes.Rectangle();
                filler.Fill = BrushFactory.CreateBrush(colors[i]);
                filler.Height = 15;
                filler.Width = 15;
                button.Content = filler;
                // The colour rides in Tag so that OnSwatchClick can unbox it without a lookup
                // table.
                button.Tag = colors[i];
                button.Padding = new (0);
                button.Margin = new (2);
                button.Click += OnSwatchClick;
                ColorGrid.Children.Add(button);

                System.Windows.Controls.Grid.SetColumn(button, col);
                System.Windows.Controls.Grid.SetRow(button, row);

                // Wraps to the next row after every tenth button, so index 10 lands at row 1,
                // column 0.
                col++;
                if (col >= columns)
                {
                    col = 0;
                    row++;
                }
            }
        }

        private void OnSwatchClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Any exception here, such as a non-Button source, a Tag that is not a Color, or a
                // callback that was never set, is swallowed, and the click then does nothing.
                var selectedItem = (Color)((System.Windows.Controls.Button)e.Source).Tag;
                onColorSelected(selectedItem);
            }
            catch (System.Exception)
            {
            }
        }

        private void OnCustomClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var c = new ColorPickerWindow();
            c.ShowDialog();

            // The null-conditional call below means nothing happens if BuildSwatches has not yet
            // supplied a callback.
            if (c.GetDialogResult()) 
            {
                onColorSelected?.Invoke(c.GetSelectedColor());
            }
        }
    }
}
