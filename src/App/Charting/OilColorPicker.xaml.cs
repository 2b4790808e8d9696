/*
 * A color picker user control that shows the current color in a preview and opens a popup palette
 * of theme-specific swatches. SetTheme fills the shared color list, hands it to the palette with
 * HandleColorSelected as the callback, and selects the first entry. Picking a swatch closes the
 * popup and routes the color through SelectedColor, which repaints the preview brush. ColorWidth
 * and ColorHeight resize the preview and button parts and raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// OilColorPicker.xaml에 대한 상호 작용 논리
    /// </summary>
    public sealed partial class ColorPickerControl : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged
    {

        #region [ Fields ]
        /// <summary>
        /// Backing delegate for the explicit PropertyChanged accessors; OnPropertyChanged invokes
        /// it.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Cleared and refilled in place by SetTheme, so the same list instance is the one passed
        /// to the palette.
        /// </summary>
        private List<System.Windows.Media.Color> availableColorList = new();
        private Color selectedColor;
        #endregion

        public ColorPickerControl()
        {
            InitializeComponent();
        }

        #region [ Properties ]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value); }
            remove { propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value); }
        }

        public List<Color> availableColors
        {
            get => availableColorList;
            private set => availableColorList = value;
        }

        public Color SelectedColor
        {
            get => selectedColor;
            // Assigning also pushes the color into selectedColorBrush so the preview updates.
            set
            {
                selectedColor = value;
                selectedColorBrush.Color = value;
            }
        }

        public double ColorWidth
        {
            get => (double)GetValue(ColorWidthProperty);
            // These layout updates run only when the CLR setter is used; a binding or SetValue on
            // ColorWidthProperty changes the value without resizing the parts.
            set
            {
                // The fixed 12-wide pick button takes its width from the total; for example, a
                // ColorWidth of 40 leaves a 28-wide preview.
                this.PreviewRectangle.Width = value - 12;
                this.PickButton.Width = 12;
                SetValue(ColorWidthProperty, value);
                OnPropertyChanged(nameof(ColorWidth));
            }
        }

        public double ColorHeight
        {
            get => (double)GetValue(ColorHeightProperty);
            // Preview and button share the full height, unlike the width, which is split between
            // them.
            set
            {
                this.PreviewRectangle.Height = value;
                this.PickButton.Height = value;
                SetValue(ColorHeightProperty, value);
                OnPropertyChanged(nameof(ColorHeight));
            }
        }

        public static readonly DependencyProperty ColorWidthProperty =
            DependencyProperty.Register(
                nameof(ColorWidth),
                typeof(double),
                typeof(ColorPickerControl),
                new PropertyMetadata(40.0)
            );

        public static readonly DependencyProperty ColorHeightProperty =
            DependencyProperty.Register(
                nameof(ColorHeight),
                typeof(double),
                typeof(ColorPickerControl),
                new PropertyMetadata(25.0)
            );
        #endregion

        #region [ Method ]
        /// <summary>
        /// Requires theme to be Default or Theme2; any other value leaves the list empty and the
        /// indexing at the end throws.
        /// </summary>
        public void SetTheme(UiHelper.ColorKind theme)
        {
            availableColors.Clear();

            switch (theme)
            {
                case UiHelper.ColorKind.Default:
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF463D36"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF3A444C"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF3A3D43"));
                    break;

                case UiHelper.ColorKind.Theme2:
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF3A3D43"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF4A5041"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF3A444C"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF474250"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF463D36"));
                    availableColors.Add((Color)ColorConverter.ConvertFromString("#FF3A444C"));
                    break;
            }

            // Swatches are built after the list is complete, with HandleColorSelected as the
            // callback for a choice.
            Palette.BuildSwatches(availableColors, new ColorPickerControl2.ColorSelectedHandler(HandleColorSelected));

            // The first swatch becomes the selection, so each theme change resets the chosen
            // color.
            SelectedColor = availableColors[0];
        }

        /// <summary>
        /// Opens the palette popup anchored below this control.
        /// </summary>
        private void ShowPalette(object sender, RoutedEventArgs e)
        {
            PaletteMenu.PlacementTarget = this;
            PaletteMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PaletteMenu.IsOpen = true;
        }

        private void HandleColorSelected(Color color)
        {
            // Closes the popup first so the menu is dismissed before the new color is applied.
            if (PaletteMenu.IsOpen)
            {
                PaletteMenu.IsOpen = false;
            }

            SelectedColor = color;
        }
        #endregion

        /// <summary>
        /// Raised by the ColorWidth and ColorHeight setters.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
