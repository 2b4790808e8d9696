using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using App.Charting;

/// <summary>
/// The parameter browser's tree of groups and items: a tree view of the browser's items that
/// reports selection changes and activation (double click or Enter), and in multi-select mode
/// lets Ctrl+click add or remove items from the selection. Selected items are painted with their
/// entry's highlight brush, the others with their entry's background.
/// </summary>
public class TreeListControl : UserControl
{
    public delegate void SelectionChangedHandler();

    public delegate void ItemActivatedHandler();

    private readonly TreeView tree = new TreeView();

    private readonly List<TreeViewItem> selectedItems = new List<TreeViewItem>();

    private bool multiSelect;

    public TreeListControl()
    {
        Content = tree;
        tree.SelectedItemChanged += OnSelectedItemChanged;
        tree.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        tree.MouseDoubleClick += OnMouseDoubleClick;
        tree.KeyDown += OnKeyDown;
    }

    public event SelectionChangedHandler SelectionChanged;

    public event ItemActivatedHandler ItemActivated;

    /// <summary>
    /// Shows the given items as the roots of the tree; the selection starts empty.
    /// </summary>
    public void SetItems(List<TreeViewItem> items)
    {
        ClearSelection();
        tree.Items.Clear();
        foreach (TreeViewItem item in items)
        {
            tree.Items.Add(item);
        }
    }

    /// <summary>
    /// The number of root items.
    /// </summary>
    public int GetItemCount()
    {
        return tree.Items.Count;
    }

    /// <summary>
    /// The selected items in the order they were selected; the last is the most recent pick.
    /// </summary>
    public List<TreeViewItem> GetSelectedItems()
    {
        return new List<TreeViewItem>(selectedItems);
    }

    public void SetMultiSelect(bool on)
    {
        multiSelect = on;
    }

    /// <summary>
    /// Selects one item alone and brings it into view; null clears the selection.
    /// </summary>
    public void SelectItem(TreeViewItem item)
    {
        if (item == null)
        {
            if (tree.SelectedItem is TreeViewItem current)
            {
                current.IsSelected = false;
            }
            ClearSelection();
            SelectionChanged?.Invoke();
            return;
        }
        if (item.IsSelected)
        {
            SetSelection(item);
            SelectionChanged?.Invoke();
        }
        else
        {
            // Raises SelectedItemChanged, which sets the selection and reports it.
            item.IsSelected = true;
        }
        item.BringIntoView();
    }

    /// <summary>
    /// Redraws the items, so changes of their entries show.
    /// </summary>
    public void Refresh()
    {
        tree.Items.Refresh();
        foreach (TreeViewItem item in selectedItems)
        {
            Paint(item, true);
        }
    }

    private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if (e.NewValue is TreeViewItem item)
        {
            SetSelection(item);
        }
        else
        {
            ClearSelection();
        }
        SelectionChanged?.Invoke();
    }

    private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (!multiSelect || (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
        {
            return;
        }
        TreeViewItem item = FindItem(e.OriginalSource as DependencyObject);
        if (item == null)
        {
            return;
        }
        // Ctrl+click toggles the item in the selection and leaves the others selected.
        if (selectedItems.Contains(item))
        {
            selectedItems.Remove(item);
            Paint(item, false);
        }
        else
        {
            selectedItems.Add(item);
            Paint(item, true);
        }
        e.Handled = true;
        SelectionChanged?.Invoke();
    }

    private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (FindItem(e.OriginalSource as DependencyObject) == null)
        {
            return;
        }
        ItemActivated?.Invoke();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Return || selectedItems.Count == 0)
        {
            return;
        }
        e.Handled = true;
        ItemActivated?.Invoke();
    }

    private void SetSelection(TreeViewItem item)
    {
        ClearSelection();
        selectedItems.Add(item);
        Paint(item, true);
    }

    private void ClearSelection()
    {
        foreach (TreeViewItem item in selectedItems)
        {
            Paint(item, false);
        }
        selectedItems.Clear();
    }

    private static void Paint(TreeViewItem item, bool selected)
    {
        if (item.Tag is TreeEntry entry)
        {
            item.Background = selected ? entry.HighlightBrush : entry.Background;
        }
        else
        {
            item.Background = selected ? SystemColors.HighlightBrush : Brushes.Transparent;
        }
    }

    private static TreeViewItem FindItem(DependencyObject source)
    {
        while (source != null && !(source is TreeViewItem))
        {
            source = source is Visual || source is System.Windows.Media.Media3D.Visual3D
                ? VisualTreeHelper.GetParent(source)
                : LogicalTreeHelper.GetParent(source);
        }
        return (TreeViewItem)source;
    }
}
