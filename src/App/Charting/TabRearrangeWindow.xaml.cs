/*
 * A WPF dialog that lets the user pick which tabs to keep and put them in order, moving them
 * between a deselected and a selected ObservableCollection. One constructor deserializes each
 * TabSource into a tab. The other reads layout JSON from a file path or a string, deserializes it
 * into LayoutData and flattens its groups into tabs. Both defer loading until Loaded and then
 * queue it on the dispatcher at Input priority. IsLoading stays true until both collections are
 * assigned. The button handlers move, reorder and confirm items, and OK or Cancel sets
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace App.Charting
{
    public sealed partial class TabSelectionWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false but both constructors set it true at once; only the two load methods clear
        /// it.
        /// </summary>
        private bool _isLoading = false;
        private ObservableCollection<TabItem2> _deselectedTabs;
        private ObservableCollection<TabItem2> _selectedTabs;
        /// <summary>
        /// Filled only by LoadFromFile, so it stays null when the window is built from a list of
        /// TabSource.
        /// </summary>
        public LayoutData? CardConfig;

        /// <summary>
        /// JSON that LoadFromFile parses; it comes from the modified string or the file text chosen
        /// in the second constructor.
        /// </summary>
        private string layoutJsonString = string.Empty;

        List<TabSource> layoutFiles = new List<TabSource>();

        public TabSelectionWindow(List<TabSource> layouts)
        {
            // DataContext is the window itself, so XAML bindings resolve against SelectedTabs,
            // DeselectedTabs and IsLoading.
            DataContext = this;
            InitializeComponent();
            IsLoading = true;
            layoutFiles = layouts;
            Loaded += (_, __) =>
            {
                Dispatcher.BeginInvoke(
                new Action(LoadAllTabs),       // dispatch back onto UI
                DispatcherPriority.Input
            );
            };
        }

        public TabSelectionWindow(string filepath, string modifiedLayoutJson)
        {
            DataContext = this;
            InitializeComponent();
            IsLoading = true;

            // With both inputs blank there is nothing to load; the window closes once loaded, and
            // LoadFromFile is never queued.
            if (string.IsNullOrWhiteSpace(filepath) && string.IsNullOrWhiteSpace(modifiedLayoutJson))
            {
                MessageBox.Show("Filepath or JSON String Required for Initialization!");
                Loaded += (_, __) => Dispatcher.BeginInvoke(new Action(Close));
                return;
            }

            // A non-blank filepath takes precedence: the JSON string is used only when filepath is
            // blank.
            if (string.IsNullOrWhiteSpace(filepath) && !string.IsNullOrWhiteSpace(modifiedLayoutJson))
            {
                layoutJsonString = modifiedLayoutJson;
            }
            else if(!string.IsNullOrWhiteSpace(filepath) && File.Exists(filepath))
            {
                layoutJsonString = System.IO.File.ReadAllText(filepath);
            }
            else if (!string.IsNullOrWhiteSpace(filepath) && !File.Exists(filepath))
            {
                MessageBox.Show("Filepath or JSON String Required for Initialization!");
                Loaded += (_, __) => Dispatcher.BeginInvoke(new Action(Close));
                return;
            }

            Loaded += (_, __) =>
            {
                Dispatcher.BeginInvoke(
                    new Action(LoadFromFile),       // dispatch back onto UI
                    DispatcherPriority.Input
                );
            };
        }

        /// <summary>
        /// Tabs not in layout.
        /// </summary>
        public ObservableCollection<TabItem2> DeselectedTabs
        {
            get => _deselectedTabs;
            private set
            {
                _deselectedTabs = value;
                // Raising PropertyChanged here lets bindings pick up a replaced collection; adds
                // and removes are reported by the collection itself.
                OnPropertyChanged(nameof(DeselectedTabs));
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Tabs in layout.
        /// </summary>
        public ObservableCollection<TabItem2> SelectedTabs
        {
            get => _selectedTabs;
            set
            {
                _selectedTabs = value;
                OnPropertyChanged(nameof(SelectedTabs));
            }
        }

        private void LoadAllTabs()
        {
            List<TabItem2> tabs = new List<TabItem2>();

            foreach (TabSource lf in layoutFiles)
            {
                // Each source's jsonStr holds one serialized TabItem2 rather than a whole layout.
                TabItem2? tabInFile = JsonSerializer.Deserialize<TabItem2>(lf.jsonStr, JsonOptions.Default);

                // Tabs built from sources are marked as not predefined; tabs from LoadFromFile
                // keep their deserialized flag.
                tabInFile.IsLayoutPredefined = false;
                tabs.Add(tabInFile);
            }

            // Initialize the collections on the UI thread.
            DeselectedTabs = new ObservableCollection<TabItem2>();
            // Every loaded tab starts selected in source order, and the deselected list starts
            // empty.
            SelectedTabs = new ObservableCollection<TabItem2>(tabs);

            IsLoading = false;
        }

        private void LoadFromFile()
        {
            CardConfig = JsonSerializer.Deserialize<LayoutData>(layoutJsonString, JsonOptions.Default);

            // Load all the tabs from each layoutGroup in the JSON.
            var tabs = CardConfig.layoutGroups.SelectMany(lg => lg.uiLayouts).ToList();

            // Initialize the collections on the UI thread.
            DeselectedTabs = new ObservableCollection<TabItem2>();
            SelectedTabs = new ObservableCollection<TabItem2>(tabs);

            IsLoading = false;
        }

        // INotifyPropertyChanged implementation.
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        // Move selected deselected tabs back into selected.
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // With no selection in the available list, the handler returns without touching either
            // collection.
            if (AvailableTabsList.SelectedItems.Count == 0)
                return;

            // Retrieve the selected tabs.
            List<TabItem2> tabsToAdd = new List<TabItem2>();
            // SelectedItems is copied first because removing an item from DeselectedTabs also
            // changes SelectedItems while it would be enumerated.
            foreach (var item in AvailableTabsList.SelectedItems)
            {
                tabsToAdd.Add((TabItem2)item);
            }

            // Move each selected tab into the selected list.
            foreach (var tab in tabsToAdd)
            {
                SelectedTabs.Add(tab);
                DeselectedTabs.Remove(tab);
            }
        }

        // Move selected selected tabs into deselected.
        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedTabsList.SelectedItems.Count == 0)
                return;

            // Retrieve the selected tabs.
            List<TabItem2> tabsToRemove = new List<TabItem2>();
            // The copy has the same purpose: the loop below must not enumerate SelectedItems while
            // removals change it.
            foreach (var item in SelectedTabsList.SelectedItems)
            {
                tabsToRemove.Add((TabItem2)item);
            }

            // Move each selected tab into the deselected list.
            foreach (var tab in tabsToRemove)
            {
                DeselectedTabs.Add(tab);
                SelectedTabs.Remove(tab);
            }
        }

        // Move the selected tabs up, maintaining relative order.
        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedTabsList.SelectedItems.Count == 0)
                return;

            // Order selected items by their current index (ascending).
            var selectedItems = SelectedTabsList.SelectedItems.Cast<TabItem2>().OrderBy(x => SelectedTabsList.Items.IndexOf(x)).ToList();

            // If the topmost selected tab is already first, nothing moves, so the selected block
            // keeps its spacing.
            if (SelectedTabsList.Items.IndexOf(selectedItems.FirstOrDefault()) == 0)
            {
                return;
            }

            // Ascending order matters. For [A,B,C,D] with B and C selected, B goes to 0 giving
            // [B,A,C,D], then C goes to 1 giving [B,C,A,D]. Taking them in the other order would
            // swap them back.
            foreach (var tab in selectedItems)
            {
                int index = SelectedTabsList.Items.IndexOf(tab);

                if (index > 0)
                {
                    SelectedTabs.RemoveAt(index);
                    SelectedTabs.Insert(index - 1, tab);

                    // RemoveAt drops the tab from the selection, so it is re-selected at its new
                    // position.
                    SelectedTabsList.SelectedItems.Add(tab);
                }
            }
        }

        // Move the selected tabs down, maintaining relative order.
        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedTabsList.SelectedItems.Count == 0)
                return;

            // Order selected items in reverse (descending by index).
            var selectedItems = SelectedTabsList.SelectedItems.Cast<TabItem2>().OrderByDescending(x => SelectedTabsList.Items.IndexOf(x)).ToList();

            if (selectedItems.Any() == false)
            {
                return;
            }

            // The first item here has the highest index; if it is already last, the whole move is
            // skipped.
            if (SelectedTabsList.Items.IndexOf(selectedItems.FirstOrDefault()) == SelectedTabsList.Items.Count - 1)
            {
                return;
            }

            // Descending order mirrors MoveUp. For [A,B,C,D] with B and C selected, C goes to 3,
            // then B goes to 2, giving [A,D,B,C].
            foreach (var tab in selectedItems)
            {
                int index = SelectedTabsList.Items.IndexOf(tab);

                if (index < SelectedTabsList.Items.Count - 1)
                {
                    SelectedTabs.RemoveAt(index);
                    SelectedTabs.Insert(index + 1, tab);

                    SelectedTabsList.SelectedItems.Add(tab);
                }
            }
        }
    }
}
