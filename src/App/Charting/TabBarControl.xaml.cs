/*
 * Shows the active layout group's layouts as a row of editable tabs and turns clicks and tab menu
 * actions into layout changes on the main window. RefreshTabs rebuilds the Tabs collection from
 * the active group, ordered by Index. It gives each tab a context menu chosen by the group kind
 * and lays out the right panel and scroller to match. SelectPreviousTab and SelectNextTab only
 * mark a tab and scroll it into view; ShowSelectedLayout then opens the marked layout. The active
 * group's TabScrollOffset carries the strip's scroll position from one rebuild to the next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace App.Charting
{
    /// <summary>
    /// TabBarControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public sealed partial class TabBarControl : UserControl, INotifyPropertyChanged
    {
        private ObservableCollection<EditableTab> tabs = new ObservableCollection<EditableTab>();
        /// <summary>
        /// Replacing the collection raises PropertyChanged so that bindings, which resolve against
        /// this control, switch to the new collection instead of the old one.
        /// </summary>
        public ObservableCollection<EditableTab> Tabs { get => tabs; set { tabs = value; OnPropertyChanged(Localizer.GetString(2071442995)); } }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        public TabBarControl()
        {
            InitializeComponent();
            // XAML bindings look up Tabs and other properties on the control itself.
            DataContext = this;

            // If no layout or active group exists yet, RefreshTabs returns at once and the strip
            // starts empty.
            RefreshTabs();
        }
        public void RefreshTabs()
        {
            // Without a layout and an active group there is nothing to list, and the existing tabs
            // are left as they are.
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetActiveGroup() == null) return;
            // Tabs are rebuilt from scratch, so any earlier selection marks are dropped; each new
            // tab gets true as its third argument only when its layout is the one currently shown.
            Tabs.Clear();

            var isAttack = MainWindow2.GetLayout().GetGroupKind() == LayoutGroupKind.Dynamic;
            // Sorting by Index makes the tab order follow the stored numbering rather than the
            // list order; ToList takes a snapshot before the loop.
            var layouts = MainWindow2.GetLayout().GetActiveGroup().uiLayouts.OrderBy(l => l.Index).ToList();

            foreach (var x in layouts)
            {
                var item = new EditableTab(x.Name, x, x == MainWindow2.GetLayout().GetCurrentLayout());

                if (isAttack)
                {
                    // In a Dynamic group each tab gets the four-entry menu; in any other group it
                    // gets the two-entry menu.
                    Attack_Bind_FFF_Layout_MouseEvent(item);
                }
                else
                {
                    Rule_Bind_FFF_Layout_MouseEvnet(item);
                }
                // This resolves to the (object, MouseButtonEventArgs) overload, so a left-button
                // release on a tab opens its layout whatever the group kind.
                item.PreviewMouseLeftButtonUp += Attack_Bind_FFF_Layout_MouseEvent;

                Tabs.Add(item);
            }

            if (isAttack)
            {
                // In a Dynamic group the right panel is visible and the scroller takes only column
                // 2.
                RightPanel.Visibility = Visibility.Visible;
                Grid.SetColumn(TabScroller, 2);
                Grid.SetColumnSpan(TabScroller, 1);
            }
            else
            {
                // Outside a Dynamic group dropping is switched off, the right panel collapses and
                // the scroller spans columns 1 and 2.
                TabList.AllowDrop = false;
                RightPanel.Visibility = Visibility.Collapsed;
                Grid.SetColumn(TabScroller, 1);
                Grid.SetColumnSpan(TabScroller, 2);
            }

            // Restores the scroll position saved for this group by the click, show and delete
            // paths.
            TabScroller.ScrollToHorizontalOffset(MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset);
        }
        public void AddTabs(List<TabItem2> layouts)
        {
            EditableTab item;
            foreach (var x in layouts)
            {
                item = new EditableTab(x.Name, x, x == MainWindow2.GetLayout().GetCurrentLayout());
                // Only the click handler is attached here; the whole collection is then sorted by
                // the layout Index, so appended tabs move into their stored position.
                item.PreviewMouseLeftButtonUp += Attack_Bind_FFF_Layout_MouseEvent;
                Tabs.Add(item);
            }

            CollectionSorter.Sort(Tabs, i => i.OriginalLayout.Index);
        }
        public void RemoveTabs(List<string> names)
        {
            // Tabs are matched on their Content text, so every tab whose text equals any given
            // name is removed, duplicates included.
            var deleteDatas = Tabs.Where(tab => names.Contains(tab.Content.ToString())).ToList();
            if (!deleteDatas.Any()) return;

            foreach (var x in deleteDatas)
            {
                // Removal runs over the snapshot list, because removing items while enumerating
                // Tabs itself would throw.
                Tabs.Remove(x);
            }
        }
        public void SelectPreviousTab()
        {
            // With zero or one tab there is nowhere to move.
            if (Tabs.Count == 0 || Tabs.Count == 1) return;

            // A marked tab takes priority; otherwise the tab of the shown layout is used, and if
            // neither exists IndexOf(null) yields -1.
            var currentIndex = Tabs.Any(l => l.IsSelected) ?
                Tabs.IndexOf(Tabs.FirstOrDefault(l => l.IsSelected)) :
                Tabs.IndexOf(Tabs.FirstOrDefault(l => l.OriginalLayout == MainWindow2.GetLayout().GetCurrentLayout()));

            // The modulo wraps around: with 4 items, index 0 gives (0-1+4)%4 = 3, the last tab,
            // and index -1 gives 2.
            var prevIndex = (currentIndex - 1 + TabList.Items.Count) % TabList.Items.Count;


            // The old mark is cleared only when a current tab was found.
            if (currentIndex >= 0) Tabs[currentIndex].SetSelected(false);
            Tabs[prevIndex].SetSelected(true);

            ScrollToTab(prevIndex);
        }
        public void SelectNextTab()
        {
            if (Tabs.Count == 0 || Tabs.Count == 1) return;

            var currentIndex = Tabs.Any(l => l.IsSelected) ?
                Tabs.IndexOf(Tabs.FirstOrDefault(l => l.IsSelected)) :
                Tabs.IndexOf(Tabs.FirstOrDefault(l => l.OriginalLayout == MainWindow2.GetLayout().GetCurrentLayout()));

            // With 4 items, index 3 wraps to 0, and a missing current tab (-1) also gives 0.
            var nextIndex = (currentIndex + 1) % TabList.Items.Count;

            if (currentIndex >= 0) Tabs[currentIndex].SetSelected(false);
            Tabs[nextIndex].SetSelected(true);

            ScrollToTab(nextIndex);
        }
        /// <summary>
        /// Adds the widths of the realized tab containers before the target, each plus 4 for
        /// spacing, then scrolls just far enough to bring the target fully into view; a tab that is
        /// already visible causes no scroll. For example, with 100-wide slots, a view 250 wide at
        /// offset 0 and index 3, the right edge is 400 &gt; 250, so the offset becomes 150.
        /// Containers that are not generated yet are skipped and their width is not counted.
        /// </summary>
        private void ScrollToTab(int tab_Index)
        {
            double itemsWidth = 0;
            double viewWidth = TabScroller.ActualWidth;

            for (int i = 0; i < TabList.Items.Count; i++)
            {
                FrameworkElement tab = (FrameworkElement)TabList.ItemContainerGenerator
                    .ContainerFromIndex(i);
                if (tab != null)
                {
                    double tabWidth = tab.ActualWidth + 4;
                    if (i < tab_Index)
                    {
                        itemsWidth += tabWidth;
                    }

                    if (i == tab_Index)
                    {
                        var leftPosition = itemsWidth;
                        var rightPosition = itemsWidth + tabWidth;

                        if (rightPosition > TabScroller.HorizontalOffset + viewWidth)
                        {
                            TabScroller.ScrollToHorizontalOffset(rightPosition - viewWidth);
                            break;
                        }
                        else if (leftPosition < TabScroller.HorizontalOffset)
                        {
                            TabScroller.ScrollToHorizontalOffset(leftPosition);
                            break;
                        }
                    }
                }
            }
        }
        public void ShowSelectedLayout()
        {
            // Nothing happens unless a tab is marked, for example by SelectPreviousTab or
            // SelectNextTab.
            var selectLayout = Tabs.FirstOrDefault(x => x.IsSelected);
            if (selectLayout == null) return;
            MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset = TabScroller.HorizontalOffset;

            if (selectLayout.OriginalLayout != null)
            {
                // Opening another layout shows its own tab panel, whose marks are cleared;
                // choosing the layout already shown just clears the mark on this tab.
                if (selectLayout.OriginalLayout != MainWindow2.GetLayout().GetCurrentLayout())
                {
                    var newLayout = MainWindow2.GetLayout().OpenLayout(selectLayout.OriginalLayout);
                    MainWindow2.GetInstance().ShowContentView(newLayout);
                    foreach (var x in newLayout.TabGroupPanel.Tabs)
                    {
                        x.SetSelected(false);
                    }
                }
                else
                {
                    selectLayout.SetSelected(false);
                }
            }
        }
        public void ScrollToLastLayout()
        {
            // Opens the group's last layout and scrolls that layout's own tab panel, not this one,
            // to its right end.
            var findedLayout = MainWindow2.GetLayout().GetActiveGroup().GetLastLayout();
            var layout = MainWindow2.GetLayout().OpenLayout(findedLayout);
            MainWindow2.GetInstance().ShowContentView(layout);
            layout.TabGroupPanel.TabScroller.ScrollToRightEnd();
        }

        /// <summary>
        /// Builds a fresh menu per tab; each handler later finds its tab through the menu's
        /// PlacementTarget, so the menu must stay attached to that tab.
        /// </summary>
        private void Attack_Bind_FFF_Layout_MouseEvent(EditableTab x)
        {
            ContextMenu attackMenu = new ContextMenu();
            attackMenu.Style = (Style)FindResource(Localizer.GetString(2071430540));

            MenuItem renameMenuItem = new MenuItem { Header = Localizer.GetString(2071430563) }; renameMenuItem.Click += Attack_Rename_Click;
            renameMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071430492))) };
            MenuItem addMenuItem = new MenuItem { Header = Localizer.GetString(2071430500) }; addMenuItem.Click += Attack_Add_Click;
            addMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071430416))) };
            MenuItem deleteMenuItem = new MenuItem { Header = Localizer.GetString(2071429851) }; deleteMenuItem.Click += Attack_Delete_Click;
            deleteMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071429844))) };
            MenuItem deleteOthersMenuItem = new MenuItem { Header = Localizer.GetString(2071429788) }; deleteOthersMenuItem.Click += Attack_DeleteOthers_Click;
            deleteOthersMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071429817))) };

            attackMenu.Items.Add(renameMenuItem);
            attackMenu.Items.Add(addMenuItem);
            attackMenu.Items.Add(deleteMenuItem);
            attackMenu.Items.Add(deleteOthersMenuItem);

            x.ContextMenu = attackMenu;
        }
        /// <summary>
        /// Same style as the four-entry menu, but with only add and delete entries.
        /// </summary>
        private void Rule_Bind_FFF_Layout_MouseEvnet(EditableTab x)
        {
            ContextMenu ruleMenu = new ContextMenu();
            ruleMenu.Style = (Style)FindResource(Localizer.GetString(2071430540));

            MenuItem addMenuItem = new MenuItem { Header = Localizer.GetString(2071429745) }; addMenuItem.Click += Rule_Add_Click;
            addMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071429642))) };
            MenuItem deleteMenuItem = new MenuItem { Header = Localizer.GetString(2071430092) }; deleteMenuItem.Click += Rule_Delete_Click;
            deleteMenuItem.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(Localizer.GetString(2071430113))) };

            ruleMenu.Items.Add(addMenuItem);
            ruleMenu.Items.Add(deleteMenuItem);

            x.ContextMenu = ruleMenu;
        }

        private void Attack_DeleteOthers_Click(object sender, RoutedEventArgs e)
        {
            // With one tab or none, nothing is removed.
            if (Tabs.Count <= 1) return;

            var items = sender as MenuItem;
            var menu = items.Parent as ContextMenu;
            var selectedTab = (EditableTab)menu.PlacementTarget;
            var originalLayout = selectedTab.OriginalLayout;

            // Keeps only the right-clicked tab; the setter raises PropertyChanged before the
            // layout data is changed to match.
            Tabs = new ObservableCollection<EditableTab>() { selectedTab };

            MainWindow2.GetLayout().RemoveOtherLayouts(originalLayout);

            // The other tabs are gone, so the saved offset is reset and the default view is shown;
            // RefreshTabs then rebuilds the strip from the group.
            MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset = 0;
            MainWindow2.GetInstance().ShowContentView(MainWindow2.GetLayout().GetDefaultView());

            RefreshTabs();
        }
        private void Attack_Delete_Click(object sender, RoutedEventArgs e)
        {
            // The last remaining tab cannot be deleted this way.
            if (Tabs.Count <= 1) return;

            var items = sender as MenuItem;
            var menu = items.Parent as ContextMenu;
            EditableTab selectedTab = (EditableTab)(menu.PlacementTarget);
            TabItem2 originalLayout = selectedTab.OriginalLayout;

            Tabs.Remove(selectedTab);
            MainWindow2.GetLayout().RemoveLayout(originalLayout);

            // If removing the layout left none current, the strip resets to offset 0 and shows the
            // default view; otherwise the current scroll position is saved for the rebuild.
            if (MainWindow2.GetLayout().GetCurrentLayout() == null)
            {
                MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset = 0;
                MainWindow2.GetInstance().ShowContentView(MainWindow2.GetLayout().GetDefaultView());
            }
            else
            {
                MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset = TabScroller.HorizontalOffset;
            }

            RefreshTabs();
        }
        /// <summary>Tab colours follow the group's tabs and the current layout again.</summary>
        public void UpdateComparisonLineColors() => RefreshTabs();

        /// <summary>Adds an empty layout after the group's last one and shows it.</summary>
        public void AddNewGroup()
        {
            var group = MainWindow2.GetLayout().GetActiveGroup();
            // The name is the group's layout count plus one, so a group with 3 layouts gets "4".
            var layout = new TabItem2 { Name = (group.uiLayouts.Count + 1).ToString() };
            group.AddTab(layout);
            MainWindow2.GetInstance().ShowContentView(MainWindow2.GetLayout().OpenLayout(layout));
            // Opens the group's last layout as well and scrolls its tab panel to the right end.
            ScrollToLastLayout();
        }
        private void Attack_Add_Click(object sender, RoutedEventArgs e) => AddNewGroup();
        /// <summary>Puts the right-clicked predefined layout into the dynamic group.</summary>
        private void Rule_Add_Click(object sender, RoutedEventArgs e)
        {
            var menu = ((MenuItem)sender).Parent as ContextMenu;
            var selectedTab = (EditableTab)menu.PlacementTarget;
            MainWindow2.GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].AddTab(selectedTab.OriginalLayout);
        }
        /// <summary>
        /// Shares the delete path, including its one-tab guard and the rebuild that follows.
        /// </summary>
        private void Rule_Delete_Click(object sender, RoutedEventArgs e) => Attack_Delete_Click(sender, e);
        private void Attack_Rename_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender;
            var menu = ((MenuItem)menuItem).Parent as ContextMenu;
            var contextMenu = (EditableTab)(menu.PlacementTarget);
            // While the tab is editing, the click handler ignores releases on it, so renaming does
            // not switch layouts.
            contextMenu.BeginEdit();
        }
        private void Attack_Bind_FFF_Layout_MouseEvent(object sender, MouseButtonEventArgs e)
        {
            var currentTab = (EditableTab)sender;
            if (currentTab.IsEditing) return;

            // Saves the position so the strip can return to it on its next RefreshTabs.
            MainWindow2.GetLayout().GetActiveGroup().TabScrollOffset = TabScroller.HorizontalOffset;

            if (currentTab.OriginalLayout != null)
            {
                var newLarout = MainWindow2.GetLayout().OpenLayout(currentTab.OriginalLayout);
                MainWindow2.GetInstance().ShowContentView(newLarout);
            }
        }
        private void TabList_Drop(object sender, DragEventArgs e)
        {
            // Rebuilds the first group's layout list in the current order of Tabs, overwriting the
            // previous order.
            var originalLayout = MainWindow2.GetLayout().layoutGroups[0].uiLayouts;
            originalLayout.Clear();
            foreach (var x in Tabs)
            {
                // The tabs are numbered in their new order, which the strip and the file keep.
                x.OriginalLayout.Index = originalLayout.Count;
                originalLayout.Add(x.OriginalLayout);
            }
        }
        /// <summary>
        /// Opens and shows the active group's last layout.
        /// </summary>
        private void LastLayout_MouseUp(object sender2, MouseButtonEventArgs e)
        {
            var findedLayout = MainWindow2.GetLayout().GetActiveGroup().GetLastLayout();
            var layout = MainWindow2.GetLayout().OpenLayout(findedLayout);
            MainWindow2.GetInstance().ShowContentView(layout);
            // Leaving Handled false lets the mouse-up event keep routing to other handlers.
            e.Handled = false;
        }


    }
}
