/*
 * Wraps a WPF TreeView with its own selection handling. Clicks are turned back into no built-in
 * selection and are instead recorded in selectedItems, together with an anchor item and a
 * background taken from each item's TreeEntry tag. With multiSelect on and Ctrl held, clicks
 * toggle items in and out of the list; otherwise each click replaces it. Callers learn of changes
 * through the SelectionChanged and ItemDoubleClicked delegates, and can also drive selection with
 * SelectItem and ClearSelection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting;

public sealed partial class LogFileTreeView : UserControl
{
    public delegate void ItemActionHandler();

    public ItemActionHandler SelectionChanged;

    public ItemActionHandler ItemDoubleClicked;

    /// <summary>
    /// The last item added to the selection; it is reset to null whenever that item is unselected
    /// or the selection is cleared.
    /// </summary>
    private TreeViewItem anchorItem;

    private List<TreeViewItem> selectedItems = new List<TreeViewItem>();

    private bool multiSelect;

    public LogFileTreeView()
    {
        InitializeComponent();
    }

    public TreeViewItem GetAnchorItem()
    {
        return this.anchorItem;
    }

    private void SetAnchorItem(TreeViewItem item)
    {
        this.anchorItem = item;
    }

    /// <summary>
    /// Returns the live list, so a caller that changes it changes the selection state without any
    /// background being updated.
    /// </summary>
    public List<TreeViewItem> GetSelectedItems()
    {
        return this.selectedItems;
    }

    private void SetSelectedItems(List<TreeViewItem> items)
    {
        this.selectedItems = items;
    }

    public void SetMultiSelect(bool enabled)
    {
        this.multiSelect = enabled;
    }

    /// <summary>
    /// WPF refuses Items.Add while ItemsSource is set, so this works only before SetItems or after
    /// ClearItems.
    /// </summary>
    public void AddItem(TreeViewItem item)
    {
        this.treeView.Items.Add(item);
    }

    public void SetItems(List<TreeViewItem> items)
    {
        this.treeView.ItemsSource = items;
    }

    public void ClearItems()
    {
        this.treeView.ItemsSource = null;
    }

    /// <summary>
    /// Walks the whole subtree depth first; every child must be a TreeViewItem or the cast throws.
    /// </summary>
    private void SetExpandedRecursive(TreeViewItem item, bool expand)
    {
        item.IsExpanded = expand;
        IEnumerator enumerator = ((IEnumerable)item.Items).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeViewItem child = (TreeViewItem)enumerator.Current;
                SetExpandedRecursive(child, expand);
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Expands every item at every level, and DeselectAll collapses them the same way; neither
    /// touches selectedItems or the anchor.
    /// </summary>
    public void SelectAll()
    {
        IEnumerator enumerator = ((IEnumerable)treeView.Items).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeViewItem child = (TreeViewItem)enumerator.Current;
                SetExpandedRecursive(child, expand: true);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public void DeselectAll()
    {
        IEnumerator enumerator = ((IEnumerable)treeView.Items).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeViewItem child = (TreeViewItem)enumerator.Current;
                SetExpandedRecursive(child, expand: false);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public void UnselectItem(TreeViewItem item, bool removeFromSelection)
    {
        // The tag must match the type exactly, so tags of any other type, subclasses included,
        // keep their background.
        if (item.Tag != null && item.Tag.GetType() == typeof(TreeEntry))
        {
            TreeEntry entry = (TreeEntry)item.Tag;
            item.Background = entry.bmzy();
        }
        if (removeFromSelection && GetSelectedItems().Contains(item))
        {
            GetSelectedItems().Remove(item);
        }
        if (GetAnchorItem() == item)
        {
            SetAnchorItem(null);
        }
    }

    public void ClearSelection()
    {
        // Items are unselected with removeFromSelection false so the foreach does not modify the
        // list it walks, which would throw; the list is emptied afterwards in one step.
        foreach (TreeViewItem item in GetSelectedItems())
        {
            TreeViewItem treeViewItem = item;
            bool flag = false;
            UnselectItem(treeViewItem, flag);
        }

        GetSelectedItems().Clear();
        SetAnchorItem(null);
    }

    public void SelectItem(TreeViewItem item)
    {
        // Always replaces the whole selection; passing null just clears it.
        ClearSelection();
        if (item != null)
        {
            SetAnchorItem(item);
            GetSelectedItems().Add(item);
            if (item.Tag != null && item.Tag.GetType() == typeof(TreeEntry))
            {
                TreeEntry entry = (TreeEntry)item.Tag;
                item.Background = entry.bnaa();
                // Walks the chain given by bmzv() until it returns null, setting IsExpanded on the
                // item that bmzx() returns for each entry.
                entry = entry.bmzv();
                while (entry != null)
                {
                    entry.bmzx().IsExpanded = true;
                    entry = entry.bmzv();
                }
            }
            item.BringIntoView();
        }
    }

    private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if (treeView.SelectedItem != null)
        {
            TreeViewItem treeViewItem = (TreeViewItem)treeView.SelectedItem;
            // Clearing the built-in selection keeps the state only in selectedItems, and lets a
            // later click on the same item raise this handler again.
            treeViewItem.IsSelected = false;
            // Without multiSelect, or without Ctrl alone (Ctrl+Shift fails), the old selection is
            // dropped first, so the clicked item cannot be in the list below and is always added.
            if (!multiSelect || Keyboard.Modifiers != ModifierKeys.Control)
            {
                ClearSelection();
            }
            if (!GetSelectedItems().Contains(treeViewItem))
            {
                if (treeViewItem.Tag != null && treeViewItem.Tag.GetType() == typeof(TreeEntry))
                {
                    TreeEntry entry = (TreeEntry)treeViewItem.Tag;
                    treeViewItem.Background = entry.bnaa();
                }
                SetAnchorItem(treeViewItem);
                GetSelectedItems().Add(treeViewItem);
            }
            else if (multiSelect && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Ctrl-click on an item that is already selected toggles it off. For example, with
                // A and B selected, Ctrl-clicking A leaves only B, and the anchor is cleared only
                // if it was A.
                if (treeViewItem.Tag != null && treeViewItem.Tag.GetType() == typeof(TreeEntry))
                {
                    TreeEntry entry = (TreeEntry)treeViewItem.Tag;
                    treeViewItem.Background = entry.bmzy();
                }
                GetSelectedItems().Remove(treeViewItem);
                if (GetAnchorItem() == treeViewItem)
                {
                    SetAnchorItem(null);
                }
            }
            SelectionChanged?.Invoke();
        }
    }

    private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // The tag is cast without a check, so any item that can be double-clicked must carry a
        // TreeEntry; the event fires only when axpl() gives a nonzero value.
        if ((int)((TreeEntry)((TreeViewItem)sender).Tag).axpl() != 0)
        {
            ItemDoubleClicked?.Invoke();
        }
    }

    /// <summary>
    /// Counts only the direct children of top-level items, not the top-level items themselves or
    /// deeper levels: roots with 3 and 0 children give 3, and an empty tree gives 0.
    /// </summary>
    public int CountVisibleItems()
    {
        if (treeView.Items != null)
        {
            int num = 0;
            IEnumerator enumerator = ((IEnumerable)treeView.Items).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeViewItem treeViewItem = (TreeViewItem)enumerator.Current;
                    if (treeViewItem.Items.Count > 0)
                    {
                        num += treeViewItem.Items.Count;
                    }
                }
                return num;
            }
            finally
            {
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        return 0;
    }
}
