/*
 * A Canvas-placed popup editor lets the user either type a value or pick one from a drop-down, and
 * reports the result through a ValueCell.ValueChangedHandler. PlaceEditor positions and sizes it
 * and stores the handler, then ShowTextEditor or ShowOptionsEditor fills it and opens the popup.
 * In text mode, Return closes the popup and OnPopupClosed converts the text according to
 * displayMode before calling the handler; Escape sets IsCancelled first, so nothing is reported.
 * In options mode, the handler receives the selected item's text and its Tag, which is the
 * option's float key. IsCancelled and EnteredText are reset each time the editor opens.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace App.Charting
{
    public sealed partial class CellEditorControl : UserControl
    {
        public static bool Locked;
        public static bool IsEditing => Locked;
        public bool IsCancelled;
        public string EnteredText;

        /// <summary>
        /// Set only by PlaceEditor; the handler is invoked with a null-conditional call, so if it
        /// is unset a commit does nothing.
        /// </summary>
        private ValueCell.ValueChangedHandler valueChangedHandler;
        /// <summary>
        /// Decides how OnPopupClosed converts the typed text; List mode makes it return without
        /// reporting anything.
        /// </summary>
        private ValueCell.DisplayMode displayMode;
        private SortedList<float, string> options;

        /// <summary>
        /// Shown in panels above the text box, and each panel is collapsed when its string is null
        /// or empty; primaryInfo is also compared with the typed text in OnEditorTextChanged.
        /// </summary>
        private string primaryInfo;
        private string secondaryInfo;
        private string tertiaryInfo;

        public CellEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the three info fields, so callers must store them before calling this.
        /// </summary>
        private void OpenTextEditor(string initialText)
        {
            EditorPopup.IsOpen = true;
            IsCancelled = false;
            EnteredText = null;

            if (string.IsNullOrEmpty(initialText))
                EditorTextBox.Text = string.Empty;
            else
                EditorTextBox.Text = initialText;

            EditorTextBox.Focus();
            // Puts the caret after the existing text, so typing appends rather than replacing it.
            EditorTextBox.CaretIndex = EditorTextBox.Text.Length;

            if (string.IsNullOrEmpty(primaryInfo))
            {
                PrimaryInfoPanel.Visibility = Visibility.Collapsed;
                PrimaryInfoLabel.Content = string.Empty;
            }
            else
            {
                PrimaryInfoPanel.Visibility = Visibility.Visible;
                PrimaryInfoLabel.Content = primaryInfo;
            }

            if (string.IsNullOrEmpty(secondaryInfo))
            {
                SecondaryInfoPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                SecondaryInfoPanel.Visibility = Visibility.Visible;
                SecondaryInfoLabel.Content = secondaryInfo;
            }

            if (string.IsNullOrEmpty(tertiaryInfo))
            {
                TertiaryInfoPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                TertiaryInfoPanel.Visibility = Visibility.Visible;
                TertiaryInfoLabel.Content = tertiaryInfo;
            }
        }

        public bool IsEditorOpen()
        {
            return EditorPopup.IsOpen;
        }

        /// <summary>
        /// Only the Text, Integer and Double modes produce a reported value on close; any other
        /// mode is discarded by OnPopupClosed.
        /// </summary>
        public void ShowTextEditor(ValueCell.DisplayMode mode, string primary, string secondary, string tertiary, string text)
        {
            EditorTextBox.Visibility = Visibility.Visible;
            OptionsComboBox.Visibility = Visibility.Collapsed;
            displayMode = mode;
            primaryInfo = primary;
            secondaryInfo = secondary;
            tertiaryInfo = tertiary;
            OpenTextEditor(text);
        }

        public void ShowOptionsEditor(string selectedValue, SortedList<float, string> optionList, double width)
        {
            // The combo box is collapsed while it is refilled, so the visibility guard in
            // OnOptionsSelectionChanged ignores the preselection below instead of committing it.
            EditorTextBox.Visibility = Visibility.Collapsed;
            OptionsComboBox.Visibility = Visibility.Collapsed;
            options = optionList;
            displayMode = ValueCell.DisplayMode.List;
            PrimaryInfoPanel.Visibility = Visibility.Collapsed;
            SecondaryInfoPanel.Visibility = Visibility.Collapsed;
            TertiaryInfoPanel.Visibility = Visibility.Collapsed;

            OptionsComboBox.Items.Clear();
            // Items follow the ascending key order of the SortedList. With {1.5:"Low", 3:"High"}
            // and selectedValue "High", the second item is selected; if several values match, the
            // last one stays selected.
            foreach (var option in optionList)
            {
                var item = new ComboBoxItem();
                item.Content = option.Value;
                item.Tag = option.Key;
                OptionsComboBox.Items.Add(item);
                if (option.Value == selectedValue)
                    OptionsComboBox.SelectedItem = item;
            }

            EditorPopup.IsOpen = true;
            IsCancelled = false;
            EnteredText = null;
            OptionsComboBox.Width = width;
            OptionsComboBox.Visibility = Visibility.Visible;

            // Opening the drop-down is queued at Input priority, so it runs after this method
            // returns and after pending layout and render work.
            base.Dispatcher.BeginInvoke(new Action(OpenDropDown), System.Windows.Threading.DispatcherPriority.Input, Array.Empty<object>());
            OptionsComboBox.Focus();
        }

        public void PlaceEditor(double left, double top, double width, ValueCell.ValueChangedHandler handler)
        {
            // The editor is at least 50 wide, and the labels are 20 narrower. For example, a width
            // of 30 becomes 50, with labels 30 wide.
            if (width < 50.0)
                width = 50.0;

            Canvas.SetLeft(this, left);
            Canvas.SetTop(this, top);
            Width = width;

            PrimaryInfoLabel.Width = width - 20.0;
            SecondaryInfoLabel.Width = width - 20.0;
            TertiaryInfoLabel.Width = width - 20.0;
            valueChangedHandler = handler;
        }

        private void OnPopupClosed(object sender, EventArgs e)
        {
            // EnteredText is recorded even if parsing then fails. With Integer mode, "12" reports
            // the int 12, but "1.5" sets invalid and reports nothing. Both parses use the current
            // culture.
            bool invalid = false;

            if (IsCancelled)
                return;

            EnteredText = EditorTextBox.Text;
            object value = null;

            switch (displayMode)
            {
                case ValueCell.DisplayMode.Text:
                    value = EditorTextBox.Text.ToString();
                    break;
                case ValueCell.DisplayMode.Integer:
                    if (int.TryParse(EditorTextBox.Text.ToString(), out int intValue))
                        value = intValue;
                    else
                        invalid = true;
                    break;
                case ValueCell.DisplayMode.Double:
                    if (double.TryParse(EditorTextBox.Text.ToString(), out double doubleValue))
                        value = doubleValue;
                    else
                        invalid = true;
                    break;
                // This covers List mode, so options are committed only by the selection and key
                // handlers.
                default:
                    return;
            }

            if (invalid)
                return;

            valueChangedHandler?.Invoke(EnteredText, value, null);
        }

        private void OnOptionsDropDownClosed(object sender, EventArgs e)
        {
            // If the drop-down closes with nothing selected, the popup stays open.
            if (OptionsComboBox.Visibility != Visibility.Visible || OptionsComboBox.SelectedItem == null)
                return;
            EditorPopup.IsOpen = false;
            OptionsComboBox.Visibility = Visibility.Collapsed;
        }

        private void OnPopupKeyDown(object sender, KeyEventArgs e)
        {
            // Return closes the popup without touching IsCancelled, so whether the close commits
            // depends on the last text change.
            if (e.Key == Key.Return)
                EditorPopup.IsOpen = false;

            if (e.Key == Key.Escape)
            {
                IsCancelled = true;
                EditorPopup.IsOpen = false;
            }
        }

        private void OnEditorTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
                IsCancelled = primaryInfo == textBox.Text;
        }

        private void OnOptionsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (OptionsComboBox.Visibility != Visibility.Visible || OptionsComboBox.SelectedItem == null)
                return;
            EditorPopup.IsOpen = false;
            OptionsComboBox.Visibility = Visibility.Collapsed;

            // The Tag holds the option's float key, boxed, as set in ShowOptionsEditor.
            valueChangedHandler?.Invoke((string)((ComboBoxItem)OptionsComboBox.SelectedItem).Content, ((ComboBoxItem)OptionsComboBox.SelectedItem).Tag, null);
        }

        private void CommitOption(string text, object value)
        {
            // The handler runs before the popup closes, which is the reverse of the order in
            // OnOptionsSelectionChanged.
            valueChangedHandler?.Invoke(text, value, null);
            EditorPopup.IsOpen = false;
            OptionsComboBox.Visibility = Visibility.Collapsed;
        }

        private void OnOptionPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The sender must be a ComboBoxItem, or this cast throws.
                ComboBoxItem item = (ComboBoxItem)sender;
                CommitOption((string)item.Content, item.Tag);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                IsCancelled = true;
                EditorPopup.IsOpen = false;
                e.Handled = true;
            }
        }

        private void OpenDropDown()
        {
            this.OptionsComboBox.IsDropDownOpen = true;
        }
    }
}
