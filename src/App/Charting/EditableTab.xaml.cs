/*
 * Shows a tab header whose name can be edited in place, and uses itself as DataContext so its XAML
 * binds to the properties here, each of which raises PropertyChanged. BeginEdit sets IsEditing,
 * and the text box handlers take over from there. When the text box loads they save the current
 * name. Enter or losing focus commits the name to OriginalLayout.Name, while Escape or a blank
 * name restores the saved one. SetSelected and SetActive pick brushes from ThemeBrushes and do
 * nothing while editing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting;

public sealed partial class EditableTab : UserControl, INotifyPropertyChanged
{
    private Brush borderColor;
    private Brush buttonBackgroundColor;
    private Brush textColor;
    private string tabName;
    private bool isSelected;
    private bool isActive;
    private bool isEditing;
    /// <summary>
    /// Snapshot taken when the text box loads in edit mode; Escape and blank commits restore it,
    /// and each successful commit replaces it.
    /// </summary>
    private string originalTabName;
    private TabItem2 originalLayout;
    /// <summary>
    /// OnTextBoxTextChanged enforces this cap, so pasting 70 characters keeps only the first 64.
    /// </summary>
    private int maxTextLength = 64;

    public EditableTab()
    {
        InitializeComponent();
        DataContext = this;
        // Ensure hit testing is enabled
        IsHitTestVisible = true;
    }

    public EditableTab(string name, TabItem2 layout, bool isActive = false)
    {
        InitializeComponent();
        DataContext = this;
        TabName = name;
        // isEditing is still false here, so SetActive is not skipped and sets both the background
        // and border brushes.
        SetActive(isActive);
        IsEditing = false;
        IsSelected = false;
        TextColor = ThemeBrushes.ControlBrush;
        Margin = new Thickness(0, 0, 4, 0);
        OriginalLayout = layout;
    }

    public Brush ButtonBackgroundColor
    {
        get { return buttonBackgroundColor; }
        set
        {
            buttonBackgroundColor = value;
            OnPropertyChanged(Localizer.vqk(2071430364));
        }
    }

    public Brush BorderColor
    {
        get { return borderColor; }
        set
        {
            borderColor = value;
            OnPropertyChanged(Localizer.vqk(2071430392));
        }
    }

    public Brush TextColor
    {
        get { return textColor; }
        set
        {
            textColor = value;
            OnPropertyChanged(Localizer.vqk(2070960696));
        }
    }

    public string TabName
    {
        get { return tabName; }
        set
        {
            tabName = value;
            OnPropertyChanged(Localizer.vqk(2071430382));
        }
    }

    public bool IsSelected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            OnPropertyChanged(Localizer.vqk(2070992356));
        }
    }

    public bool IsActive
    {
        get { return isActive; }
        set
        {
            isActive = value;
            OnPropertyChanged(Localizer.vqk(2071430296));
        }
    }

    public bool IsEditing
    {
        get { return isEditing; }
        set
        {
            isEditing = value;
            OnPropertyChanged(Localizer.vqk(2071430283));
        }
    }

    public TabItem2 OriginalLayout
    {
        get { return originalLayout; }
        set
        {
            originalLayout = value;
            OnPropertyChanged(Localizer.vqk(2071430331));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
        // Copying to a local means a handler removed between the null check and the call cannot
        // leave a null delegate to invoke.
        var handler = PropertyChanged;
        if (handler == null) return;

        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    public void BeginEdit()
    {
        IsEditing = true;
    }

    public void SetSelected(bool selected)
    {
        if (IsEditing) return;
        IsSelected = selected;
        // Selection wins over activity: a selected tab gets the danger brush, an unselected one
        // gets highlight if active, else focus; BorderColor is left as it was.
        ButtonBackgroundColor = selected ? ThemeBrushes.GetDangerBrush() :
            IsActive ? ThemeBrushes.HighlightBrush : ThemeBrushes.FocusBrush;
    }

    private void OnTextBoxLoaded(object sender, RoutedEventArgs e)
    {
        if (IsEditing)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                // The name is saved here rather than in BeginEdit, so the snapshot matches what
                // the text box shows when editing starts.
                originalTabName = TabName;
                textBox.Focus();
                textBox.SelectAll();
            }
        }
    }

    private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
    {
        if (IsEditing)
        {
            if (string.IsNullOrWhiteSpace(TabName))
            {
                // A blank name reverts to the snapshot, but IsEditing stays true, so the tab
                // remains in edit mode.
                TabName = originalTabName;
            }
            else
            {
                if (OriginalLayout != null)
                {
                    // The new name reaches the layout only when one was supplied; the tab's own
                    // name is updated either way.
                    OriginalLayout.Name = TabName;
                }

                originalTabName = TabName;
                IsEditing = false;
            }
        }
    }

    private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
    {
        if (!IsEditing) return;

        var textBox = sender as TextBox;
        if (textBox == null) return;

        if (e.Key == Key.Escape)
        {
            // Escape reverts whatever was typed, even a valid name, and leaves edit mode without
            // touching OriginalLayout.
            TabName = originalTabName; // 保留原始名称
            IsEditing = false;
        }
        else if (e.Key == Key.Enter || e.Key == Key.Return)
        {
            if (string.IsNullOrWhiteSpace(TabName))
            {
                TabName = originalTabName;
            }
            else
            {
                if (OriginalLayout != null)
                {
                    OriginalLayout.Name = TabName;
                }

                originalTabName = TabName;
                IsEditing = false;
            }
        }
    }

    /// <summary>
    /// Arrow keys are handled before the text box moves the caret itself.
    /// </summary>
    private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (!IsEditing) return;

        var textBox = sender as TextBox;
        if (textBox == null) return;

        // With empty text and caret at 0 this counts as all selected.
        var allSelected = textBox.SelectionStart == 0 && textBox.SelectionLength == textBox.Text.Length;
        if (e.Key == Key.Left)
        {
            // Like a normal text box, Left with everything selected collapses the selection to the
            // start instead of moving; otherwise, for "abc" with the caret at 2, it moves to 1.
            if (allSelected)
            {
                textBox.CaretIndex = 0;
                textBox.SelectionLength = 0;
            }
            else if (textBox.CaretIndex > 0)
            {
                textBox.CaretIndex--;
            }
            // Marked handled so the text box does not move the caret again.
            e.Handled = true;
        }
        else if (e.Key == Key.Right)
        {
            if (allSelected)
            {
                // Right with everything selected collapses to the end; for "abc" that puts the
                // caret at 3, and further Right presses stop there.
                textBox.CaretIndex = textBox.Text.Length;
                textBox.SelectionLength = 0;
            }
            else if (textBox.CaretIndex < textBox.Text.Length)
            {
                textBox.CaretIndex++;
            }
            e.Handled = true;
        }
    }

    private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
    {
        var textBox = sender as TextBox;
        if (textBox.Text.Length <= maxTextLength) return;

        // Setting Text raises TextChanged again, but the new length of 64 passes the check above
        // and the handler returns.
        textBox.Text = textBox.Text.Substring(0, maxTextLength);
        textBox.CaretIndex = textBox.Text.Length;
    }

    public void SetActive(bool active)
    {
        // While renaming, both the background and border colors stay frozen; SetSelected follows
        // the same rule.
        if (IsEditing) return;

        IsActive = active;
        ButtonBackgroundColor = active ? ThemeBrushes.HighlightBrush : ThemeBrushes.FocusBrush;
        BorderColor = active ? ThemeBrushes.HighlightBrush : ThemeBrushes.FocusBrush;
    }
}
