/*
 * Builds a name-keyed dictionary of TreeEntry nodes from a tune's characteristics and measurements
 * and shows it three ways: a group tree of parentless entries, a flat list of parentless copies of
 * childless entries sorted by display name, and a list of search results. LoadSource either takes
 * a node dictionary from the dashboard or builds one from the tune, depending on the mode.
 * LoadSourceAsMeasurement always builds from the tune, according to the kind radio button. Both
 * loaders then create the TreeViewItems, drop entries that got none and hook the tree events. A
 * pick travels from the visible view through AddSelected to NotifySelection, which opens an editor
 * or raises ItemsSelected. LinkView lets this browser's NodeExpanded and NodeActivated events
 * expand and select the same names in another browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using bravelia.ASAP2;

namespace App.Charting
{
    /// <summary>
    /// Browses the characteristics and measurements of a tune as a group tree, a flat list or search results.
    /// </summary>
    public sealed partial class ParameterBrowser : UserControl, IChartHost
    {
        #region Fields

        /// <summary>
        /// Set only by LoadSourceAsMeasurement, so that ApplyKind can rebuild from the same tune
        /// when the kind radio button changes.
        /// </summary>
        private Tune tune;
        /// <summary>
        /// True after LoadSourceAsMeasurement and false after LoadSource. It decides whether the
        /// kind panel shows, whether OnKindChecked reacts, and which branch LayoutContent uses.
        /// </summary>
        private bool measurementView;
        /// <summary>
        /// Gates which characteristic and measurement kinds become nodes in the Add and Build
        /// methods. It also picks the NotifySelection branch: open an editor, or report names.
        /// </summary>
        private DialogMode mode;
        /// <summary>
        /// Raised only while RevealNode runs, so the groupTree selection it makes is ignored by
        /// OnTreeSelectionChanged. Without it, a reveal would raise this view's NodeActivated in
        /// turn.
        /// </summary>
        private bool revealing;
        /// <summary>
        /// DisplayName returns this, and its setter discards values, so the localized title never
        /// changes.
        /// </summary>
        private string title = Localizer.GetString(2071430705);
        /// <summary>
        /// Both offsets use -1 to mean not yet measured. OnSizeChanged fills them once from the
        /// first size change.
        /// </summary>
        private double widthOffset = -1d;
        private double heightOffset = -1d;
        /// <summary>
        /// Holds every entry, groups and leaves, keyed by Name. Most LoadSource modes replace it
        /// with the dictionary the dashboard returns, and the orphan pass then removes names from
        /// whatever dictionary this refers to.
        /// </summary>
        private Dictionary<string, TreeEntry> nodes = new Dictionary<string, TreeEntry>();
        /// <summary>
        /// Replaced on each name report from NotifySelection and exposed through bhlr.
        /// </summary>
        private List<string> selectedNames = new List<string>();
        /// <summary>
        /// Parentless entries, appended to by both loaders. ApplyVisibility walks down from these.
        /// </summary>
        private List<TreeEntry> rootNodes = new List<TreeEntry>();
        /// <summary>
        /// Browsers wired by LinkView, kept so that Cleanup can unhook their handlers from this
        /// browser's events.
        /// </summary>
        private List<ParameterBrowser> linkedViews = new List<ParameterBrowser>();
        /// <summary>
        /// Starts true, but the mode constructor sets it true only for Layout mode. When true,
        /// AddSelected refuses a pick while the active layout is locked or predefined.
        /// </summary>
        private bool checkLayoutLock = true;

        #endregion Fields

        #region Delegates

        /// <summary>
        /// Raised by NotifySelection with the non-group names of a pick, but only in the list-type
        /// modes.
        /// </summary>
        public ItemsSelectedHandler ItemsSelected;

        /// <summary>
        /// The group tree.
        /// </summary>
        public TreeListControl NodeTree => groupTree;

        /// <summary>
        /// The names of the last pick passed to ItemsSelected.
        /// </summary>
        public List<string> bhlr => selectedNames;
        /// <summary>
        /// Raised from OnTreeSelectionChanged with the last selected entry of the visible view.
        /// LinkView connects it to RevealNode of each linked browser.
        /// </summary>
        public NodeActivatedHandler NodeActivated;
        /// <summary>
        /// LinkView connects this to SetNodeExpanded of each linked browser, which expands or
        /// collapses the node of the same name there.
        /// </summary>
        public NodeExpandedHandler NodeExpanded;

        public delegate void NodeExpandedHandler(string name, bool expanded);
        public delegate void NodeActivatedHandler(TreeEntry entry);
        public delegate void ItemsSelectedHandler(List<string> names);

        #endregion Delegates

        #region Constructors

        /// <summary>
        /// Skips InitializeComponent, so the XAML-named controls stay null. CollectNodes uses such
        /// an instance only for its node-building methods and its dictionary.
        /// </summary>
        public ParameterBrowser()
        {
        }

        /// <summary>
        /// Loads the current tune at once. In measurement view multiSelect is dropped, because
        /// false is passed on. The Loaded handler gives the search box focus.
        /// </summary>
        public ParameterBrowser(DialogMode mode, bool multiSelect = false, bool measurementView = false)
        {
            // Only Layout mode turns on the layout lock checks in AddSelected. Every other mode
            // turns them off.
            checkLayoutLock = mode == DialogMode.Layout;
            Loaded += OnLoaded;
            if (measurementView)
            {
                LoadSourceAsMeasurement(MainWindow2.GetTune(), mode, false);
                return;
            }
            LoadSource(MainWindow2.GetTune(), mode, multiSelect);
        }

        #endregion Constructors

        #region Host members

        /// <summary>
        /// These minimums match the clamp in LayoutContent: 100 wide and 130 high.
        /// </summary>
        double IChartHost.GetMinWidth()
        {
            return 100d;
        }

        double IChartHost.GetMinHeight()
        {
            return 130d;
        }

        /// <summary>
        /// The setter ignores its value, so SetTitle has no visible effect and the title stays as
        /// it was.
        /// </summary>
        public string DisplayName
        {
            get { return title; }
            set { }
        }

        public string Subtitle
        {
            get { return string.Empty; }
        }

        public string[] GetItemNames()
        {
            return null;
        }

        public string[] GetItemTitles()
        {
            return null;
        }

        #region IChartHost
        /// <summary>
        /// The IChartHost members only forward: SetBounds goes to LayoutContent, Detach to Cleanup
        /// and Reload to ApplyFilter. Serialize returns Subtitle, which is the empty string.
        /// </summary>
        public double GetMinimumHeight() => ((IChartHost)this).GetMinHeight();
        public double GetMinimumWidth() => ((IChartHost)this).GetMinWidth();
        public string GetTitle() => DisplayName;
        public void SetTitle(string title) { DisplayName = title; }
        public void SetBounds(double left, double top, double width, double height) => LayoutContent(left, top, width, height);
        public void SetChildValue(object value) => OnStatusChanged(value);
        public string Serialize() => Subtitle;
        public string[] GetChildUnitNames() => GetItemNames();
        public string[] GetLabelKeys() => GetItemTitles();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDownPreview(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnColumnResized(args, value);
        public void Detach() => Cleanup();
        public void SetSelectedIndex(int index) => SetLevel(index);
        public void SetSelected(bool selected) => SetReadOnly(selected);
        public void Reload(string first, string second) => ApplyFilter(first, second);
        #endregion

        public LayoutKind GetLayoutKind()
        {
            return LayoutKind.ParameterBrowser;
        }

        public HitTester.LayoutMode GetViewMode()
        {
            return HitTester.LayoutMode.Normal;
        }

        public void OnStatusChanged(object status)
        {
        }

        public void SetLevel(int level)
        {
        }

        public void SetReadOnly(bool readOnly)
        {
        }

        public void OnKeyDownPreview(object sender, KeyEventArgs e)
        {
        }

        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        public void OnColumnResized(GraphLayoutHelper.PointerArgs args, double width)
        {
        }

        public void ApplyFilter(string filter = null, string column = null)
        {
        }

        /// <summary>
        /// Undoes the subscriptions made by the constructor, LinkView and the loaders, then clears
        /// DataContext.
        /// </summary>
        public void Cleanup()
        {
            Loaded -= OnLoaded;
            // Removes the delegates that LinkView added for each linked browser. The list itself
            // is kept.
            if (linkedViews != null)
            {
                if (linkedViews.Any())
                {
                    foreach (ParameterBrowser view in linkedViews)
                    {
                        NodeExpanded -= view.SetNodeExpanded;
                        NodeActivated -= view.RevealNode;
                    }
                }
            }
            // The trees are null on an instance whose InitializeComponent never ran, such as the
            // one CollectNodes makes.
            if (itemTree != null)
            {
                itemTree.SelectionChanged -= OnTreeSelectionChanged;
                itemTree.ItemActivated -= OnTreeItemActivated;
            }
            if (groupTree != null)
            {
                groupTree.SelectionChanged -= OnTreeSelectionChanged;
                groupTree.ItemActivated -= OnTreeItemActivated;
            }
            DataContext = null;
        }

        #endregion Host members

        #region Node colors and visibility

        /// <summary>
        /// Both brushes are stored on the entry, but only the background is pushed to its
        /// TreeViewItem. The entry must already have a TreeItem from CreateTreeItem.
        /// </summary>
        private void SetNodeColors(TreeEntry entry, Brush background, Brush highlight)
        {
            entry.Background = background;
            entry.HighlightBrush = highlight;
            entry.TreeItem.Background = entry.Background;
        }

        private void SetNodeBackground(TreeEntry entry, Brush background)
        {
            entry.Background = background;
            entry.TreeItem.Background = entry.Background;
        }

        /// <summary>
        /// Names that are not in nodes are ignored. The status is stored before coloring so that
        /// SetVisibilityByKind can filter by it later.
        /// </summary>
        public void SetNodeState(string name, DiffStatus status)
        {
            if (!nodes.ContainsKey(name))
                return;

            TreeEntry entry = nodes[name];
            entry.Status = status;
            switch (status)
            {
                case DiffStatus.Unchanged:
                    SetNodeBackground(entry, Brushes.Transparent);
                    return;
                case DiffStatus.Modified:
                    SetNodeBackground(entry, Brushes.YellowGreen);
                    return;
                case DiffStatus.Added:
                    SetNodeBackground(entry, Brushes.Green);
                    return;
                case DiffStatus.Removed:
                    SetNodeBackground(entry, Brushes.Red);
                    return;
                case DiffStatus.Missing:
                    SetNodeBackground(entry, Brushes.Purple);
                    return;
                // An unlisted status keeps the old background, but the new status has already been
                // stored.
                default:
                    return;
            }
        }

        /// <summary>
        /// Recurses post-order, so each subgroup has settled its own visibility before its parent
        /// looks at it. Visible children are re-added to the group's Items when absent, and hidden
        /// ones are taken out. A group with no visible child collapses itself. For example, group G
        /// with leaves A (Modified) and B (Unchanged), with both kinds hidden, drops A and B and
        /// collapses. G's parent then drops G as well.
        /// </summary>
        private void ApplyVisibility(TreeEntry group)
        {
            if (group.Kind != NodeKind.Group)
                return;

            bool anyVisible = false;
            foreach (TreeEntry child in group.childNodes)
            {
                ApplyVisibility(child);
                if (child.TreeItem.Visibility == Visibility.Visible)
                {
                    anyVisible = true;
                    // Contains guards against adding the same TreeViewItem twice when the filter
                    // is applied again.
                    if (!group.TreeItem.Items.Contains(child.TreeItem))
                        group.TreeItem.Items.Add(child.TreeItem);
                }
                else if (group.TreeItem.Items.Contains(child.TreeItem))
                {
                    group.TreeItem.Items.Remove(child.TreeItem);
                }
            }

            // Nothing here sets a group back to Visible. SetVisibilityByKind does that before it
            // calls this method.
            if (!anyVisible)
                group.TreeItem.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// First pass: every group is made visible, and each leaf is shown or collapsed by the flag
        /// for its status. A leaf whose status is not listed keeps its current visibility. Second
        /// pass: each root tree is pruned by ApplyVisibility. The order matters, because
        /// ApplyVisibility can only collapse groups.
        /// </summary>
        public void SetVisibilityByKind(bool showUnchanged, bool showModified, bool showAdded, bool showRemoved, bool showMissing)
        {
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.Kind == NodeKind.Group)
                {
                    pair.Value.TreeItem.Visibility = Visibility.Visible;
                    continue;
                }

                switch (pair.Value.Status)
                {
                    case DiffStatus.Unchanged:
                        pair.Value.TreeItem.Visibility = showUnchanged ? Visibility.Visible : Visibility.Collapsed;
                        continue;
                    case DiffStatus.Modified:
                        pair.Value.TreeItem.Visibility = showModified ? Visibility.Visible : Visibility.Collapsed;
                        continue;
                    case DiffStatus.Added:
                        pair.Value.TreeItem.Visibility = showAdded ? Visibility.Visible : Visibility.Collapsed;
                        continue;
                    case DiffStatus.Removed:
                        pair.Value.TreeItem.Visibility = showRemoved ? Visibility.Visible : Visibility.Collapsed;
                        continue;
                    case DiffStatus.Missing:
                        pair.Value.TreeItem.Visibility = showMissing ? Visibility.Visible : Visibility.Collapsed;
                        continue;
                    default:
                        continue;
                }
            }

            foreach (TreeEntry root in rootNodes)
            {
                ApplyVisibility(root);
            }
        }

        /// <summary>
        /// Clears backgrounds only. Each entry keeps its Status, so visibility filtering still
        /// works afterwards.
        /// </summary>
        public void ResetNodeColors()
        {
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                SetNodeBackground(pair.Value, Brushes.Transparent);
            }
        }

        /// <summary>
        /// Paints the entry and every ancestor up to its root red. A marked leaf inside collapsed
        /// groups can then be traced from the top of the tree.
        /// </summary>
        private void MarkPath(TreeEntry entry)
        {
            if (entry == null)
                return;

            SetNodeBackground(entry, Brushes.Red);
            entry.TreeItem.Background = entry.Background;
            if (entry.Parent != null)
                MarkPath(entry.Parent);
        }

        /// <summary>
        /// Marks the path in red rather than selecting anything. Unknown names are ignored.
        /// </summary>
        public void SelectNode(string name)
        {
            if (nodes.ContainsKey(name))
                MarkPath(nodes[name]);
        }

        #endregion Node colors and visibility

        #region Node lookup

        public TreeEntry FindNode(string name)
        {
            if (!nodes.ContainsKey(name))
                return null;

            return nodes[name];
        }

        /// <summary>
        /// Returns the live list, so callers see later appends from the loaders.
        /// </summary>
        public List<TreeEntry> GetRootNodes()
        {
            return rootNodes;
        }

        /// <summary>
        /// The link goes one way: this browser's events drive the other browser, not the reverse.
        /// Calling it twice for the same browser subscribes its handlers twice.
        /// </summary>
        public void LinkView(ParameterBrowser view, bool mirror)
        {
            linkedViews.Add(view);
            NodeExpanded += view.SetNodeExpanded;
            NodeActivated += view.RevealNode;
        }

        /// <summary>
        /// Every name maps to a null entry until one is assigned. A name that appears twice in the
        /// list makes Dictionary.Add throw.
        /// </summary>
        public void SetNodeNames(List<string> names)
        {
            nodes.Clear();
            foreach (string name in names)
            {
                nodes.Add(name, null);
            }
        }

        /// <summary>
        /// Matches case-insensitively as a substring of either the key or the display name, and
        /// groups are skipped. Results come in dictionary order. For example, "rpm" matches a key
        /// "EngRPM_Max" even when its display name does not contain it.
        /// </summary>
        public List<TreeEntry> SearchNodes(string text)
        {
            List<TreeEntry> found = new List<TreeEntry>();
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.Kind == NodeKind.Group)
                    continue;

                if (pair.Key.ToLower().Contains(text.ToLower()) || pair.Value.itemName.ToLower().Contains(text.ToLower()))
                    found.Add(pair.Value);
            }
            return found;
        }

        private TreeEntry GetEntry(object item)
        {
            // The exact type comparisons return null for subclasses of TreeViewItem or TreeEntry,
            // as well as for other objects.
            if (item == null || item.GetType() != typeof(TreeViewItem))
                return null;

            TreeViewItem treeItem = (TreeViewItem)item;
            if (treeItem.Tag == null || treeItem.Tag.GetType() != typeof(TreeEntry))
                return null;

            return (TreeEntry)treeItem.Tag;
        }

        /// <summary>
        /// Counts the items in the group tree, so it reflects what loading put there, not the size
        /// of the dictionary.
        /// </summary>
        public bool HasGroups()
        {
            return groupTree.GetItemCount() > 0;
        }

        #endregion Node lookup

        #region Tree building

        /// <summary>
        /// Adds one root group with localized labels and puts every virtual measurement from the
        /// catalog under it. Add throws if nodes already holds the root's name, so each dictionary
        /// can take this root only once.
        /// </summary>
        public TreeEntry BuildMeasurementTree()
        {
            TreeEntry root = new TreeEntry(NodeKind.Group, Localizer.GetString(2071431131), Localizer.GetString(2071431110), string.Empty, null);
            nodes.Add(root.Name, root);
            foreach (KeyValuePair<string, VirtualMeasurement> pair in MainWindow2.GetCatalog().GetVirtualMeasurements())
            {
                TreeEntry child = new TreeEntry(NodeKind.Measurement, pair.Value.virtualMeasurementDisplayName, pair.Value.virtualMeasurementName, string.Empty, root);
                root.childNodes.Add(child);
                // The child joins the root's list before this check. A name already in nodes
                // therefore still shows under the root, while nodes keeps the earlier entry.
                if (nodes.ContainsKey(child.Name))
                    continue;

                nodes.Add(child.Name, child);
            }
            return root;
        }

        /// <summary>
        /// Turns a slash-separated path into nested groups keyed by their full path and labeled
        /// with the last segment. For "Engine/Fuel/Inj", the recursion creates "Engine" as a root,
        /// then "Engine/Fuel" labeled Fuel under it, then "Engine/Fuel/Inj" labeled Inj. A null
        /// path gives null, so the item becomes a root.
        /// </summary>
        private TreeEntry GetOrCreateGroup(string path)
        {
            if (path == null)
                return null;

            string fullPath = path;
            int separator = path.LastIndexOf('/');
            TreeEntry parent = null;
            // Only a separator after the first character splits the path. "/Engine" has its slash
            // at index 0 and so becomes one root group labeled "/Engine".
            if (separator > 0)
            {
                parent = GetOrCreateGroup(path.Substring(0, separator));
                path = path.Substring(separator + 1);
            }

            // The parent chain is resolved before this lookup, so an existing group is returned as
            // it is and is not re-attached to any parent.
            if (nodes.ContainsKey(fullPath))
                return nodes[fullPath];

            TreeEntry group = new TreeEntry(NodeKind.Group, path, fullPath, string.Empty, parent);
            nodes.Add(group.Name, group);
            if (parent != null)
                parent.childNodes.Add(group);

            return group;
        }

        private void AddMeasurement(MeasurementInfo measurement)
        {
            // Measurements are added only in Recorder, All, Measurements and
            // MeasurementsAndVirtual modes. In every other mode this returns before any group is
            // created.
            if (mode != DialogMode.Recorder && mode != DialogMode.All && mode != DialogMode.Measurements && mode != DialogMode.MeasurementsAndVirtual)
                return;

            // The first entry for a name wins, and later duplicates are dropped.
            if (nodes.ContainsKey(measurement.Name))
                return;

            // Items above the user's active access level are left out of every view.
            if (measurement.AccessLevel > MainWindow2.GetUserPreferences().ActiveAccessLevel)
                return;

            TreeEntry group = GetOrCreateGroup(measurement.GroupPath);
            TreeEntry entry = new TreeEntry(NodeKind.Measurement, measurement.DisplayName, measurement.Name, measurement.Description, group);
            if (group != null)
                group.childNodes.Add(entry);

            nodes.Add(entry.Name, entry);
        }

        /// <summary>
        /// Maps CharType to a node kind: VALUE to Value, VAL_BLK and CURVE to Curve, MAP to Map.
        /// Other types and modes outside the listed ones produce no entry.
        /// </summary>
        private void AddCharacteristic(Characteristic2 characteristic)
        {
            if (nodes.ContainsKey(characteristic.Name))
                return;

            if (characteristic.AccessLevel > MainWindow2.GetUserPreferences().ActiveAccessLevel)
                return;

            TreeEntry entry = null;
            switch (characteristic.CharType)
            {
                case CHAR_TYPE.VALUE:
                    if (mode == DialogMode.Values || mode == DialogMode.Characteristics || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                        entry = new TreeEntry(NodeKind.Value, characteristic.DisplayName, characteristic.Name, characteristic.Description, null);
                    break;
                case CHAR_TYPE.VAL_BLK:
                case CHAR_TYPE.CURVE:
                    if (mode == DialogMode.CurvesAndMaps || mode == DialogMode.Characteristics || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                        entry = new TreeEntry(NodeKind.Curve, characteristic.DisplayName, characteristic.Name, characteristic.Description, null);
                    break;
                case CHAR_TYPE.MAP:
                    if (mode == DialogMode.CurvesAndMaps || mode == DialogMode.Characteristics || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                        entry = new TreeEntry(NodeKind.Map, characteristic.DisplayName, characteristic.Name, characteristic.Description, null);
                    break;
            }

            // The group path is resolved only after an entry exists, so characteristics filtered
            // out by mode create no empty groups.
            if (entry != null)
            {
                TreeEntry group = GetOrCreateGroup(characteristic.GroupPath);
                if (group != null)
                {
                    entry.Parent = group;
                    group.childNodes.Add(entry);
                }
                nodes.Add(entry.Name, entry);
            }
        }

        /// <summary>
        /// Builds one group from a described node that must be a CharacteristicInfo, or the casts
        /// throw. Its referenced characteristics and measurements become its children, filtered by
        /// mode and skipped when their name is already known.
        /// </summary>
        public TreeEntry BuildNodeTree(DescribedNode group, TreeEntry parent)
        {
            // A known name returns the existing entry. That entry takes this parent only if it had
            // none, and it is not added to parent.childNodes here.
            if (nodes.ContainsKey(group.Name))
            {
                TreeEntry existing = nodes[group.Name];
                if (existing.Parent == null)
                    existing.Parent = parent;
                return existing;
            }

            TreeEntry entry = new TreeEntry(NodeKind.Group, group.DisplayName, group.Name, group.Description, parent);
            nodes.Add(entry.Name, entry);

            if (((CharacteristicInfo)group).Members != null)
            {
                foreach (CharacteristicInfo reference in ((CharacteristicInfo)group).Members)
                {
                    if (reference.Type == Asap2Keyword.REF_CHARACTERISTIC)
                    {
                        foreach (Characteristic2 characteristic in ((ReferenceOwner)reference).Items)
                        {
                            TreeEntry child = null;
                            // Characteristic references are skipped entirely in the two
                            // measurement modes. Characteristics already in nodes stay where they
                            // were first placed.
                            if (mode != DialogMode.Measurements && mode != DialogMode.MeasurementsAndVirtual && !nodes.ContainsKey(characteristic.Name))
                            {
                                switch (characteristic.CharType)
                                {
                                    case CHAR_TYPE.VALUE:
                                        if (mode == DialogMode.Values || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                                            child = new TreeEntry(NodeKind.Value, characteristic.DisplayName, characteristic.Name, characteristic.Description, entry);
                                        break;
                                    case CHAR_TYPE.VAL_BLK:
                                    case CHAR_TYPE.CURVE:
                                        if (mode == DialogMode.CurvesAndMaps || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                                            child = new TreeEntry(NodeKind.Curve, characteristic.DisplayName, characteristic.Name, characteristic.Description, entry);
                                        break;
                                    case CHAR_TYPE.MAP:
                                        if (mode == DialogMode.CurvesAndMaps || mode == DialogMode.All || mode == DialogMode.TuneCharacteristics)
                                            child = new TreeEntry(NodeKind.Map, characteristic.DisplayName, characteristic.Name, characteristic.Description, entry);
                                        break;
                                }

                                if (child != null)
                                {
                                    entry.childNodes.Add(child);
                                    nodes.Add(child.Name, child);
                                }
                            }
                        }
                    }
                    else if (reference.Type == Asap2Keyword.REF_MEASUREMENT
                        && (mode == DialogMode.All || mode == DialogMode.Measurements || mode == DialogMode.MeasurementsAndVirtual))
                    {
                        // Measurement references count only in All, Measurements and
                        // MeasurementsAndVirtual modes. Recorder mode gets none through this path.
                        foreach (MeasurementInfo measurement in ((ReferenceHolder2)reference).Items)
                        {
                            if (nodes.ContainsKey(measurement.Name))
                                continue;

                            TreeEntry child = new TreeEntry(NodeKind.Measurement, measurement.DisplayName, measurement.Name, measurement.Description, entry);
                            entry.childNodes.Add(child);
                            nodes.Add(child.Name, child);
                        }
                    }
                }
            }

            return entry;
        }

        /// <summary>
        /// Builds the item tree recursively and links both ways: entry.TreeItem points to the item,
        /// and item.Tag and DataContext point to the entry. The loaders treat a non-null TreeItem
        /// as proof that an entry was reached from a root. Only groups get child items.
        /// </summary>
        private TreeViewItem CreateTreeItem(TreeEntry entry)
        {
            TreeViewItem item = new TreeViewItem();
            entry.TreeItem = item;
            item.Header = entry.itemName;
            item.Tag = entry;
            item.Background = entry.Background;
            item.DataContext = entry;
            if (!string.IsNullOrEmpty(entry.Description))
                item.ToolTip = entry.Description;

            if (entry.Kind == NodeKind.Group)
            {
                foreach (TreeEntry child in entry.childNodes)
                {
                    item.Items.Add(CreateTreeItem(child));
                }
            }
            return item;
        }

        /// <summary>
        /// The nodes of a tune for a mode, as the dashboard keeps them: the characteristics and
        /// measurements the mode shows under their groups, and in MeasurementsAndVirtual mode the
        /// virtual measurements under their own root.
        /// </summary>
        public static Dictionary<string, TreeEntry> CollectNodes(Tune tune, DialogMode mode)
        {
            // A throwaway instance without XAML. Only its mode field and nodes dictionary are
            // used.
            ParameterBrowser browser = new ParameterBrowser();
            browser.mode = mode;
            if (tune != null)
            {
                foreach (KeyValuePair<string, Characteristic2> pair in tune.GetCharacteristics())
                {
                    // As in the loaders, only entries whose Type is CHARACTERISTIC are offered to
                    // AddCharacteristic.
                    if (pair.Value.Type == Asap2Keyword.CHARACTERISTIC)
                        browser.AddCharacteristic(pair.Value);
                }
                foreach (KeyValuePair<string, MeasurementInfo> pair in tune.GetMeasurements())
                {
                    browser.AddMeasurement(pair.Value);
                }
            }
            // A null tune still yields the virtual measurement root in this mode. In other modes
            // it yields an empty dictionary.
            if (mode == DialogMode.MeasurementsAndVirtual)
                browser.BuildMeasurementTree();
            return browser.nodes;
        }

        #endregion Tree building

        #region Loading

        /// <summary>
        /// Picks or builds the node dictionary for the mode, then creates the controls, fills both
        /// trees, removes entries no root reaches, applies the mode's extras and hooks the tree
        /// events. The controls exist only after InitializeComponent, so the node dictionary is
        /// settled first.
        /// </summary>
        public void LoadSource(Tune tune, DialogMode mode, bool multiSelect)
        {
            measurementView = false;
            this.mode = mode;
            // Read before the dictionary changes. In All mode these names are marked red once the
            // items exist.
            HashSet<string> marked = tune.GetMarkedNames();

            switch (mode)
            {
                case DialogMode.FunctionGroups:
                    nodes = MainWindow2.GetDashboard().FunctionGroupNodes;
                    break;
                case DialogMode.StructureGroups:
                    nodes = MainWindow2.GetDashboard().StructureGroupNodes;
                    break;
                case DialogMode.Recorder:
                    nodes = MainWindow2.GetDashboard().RecorderNodes;
                    break;
                case DialogMode.Values:
                    nodes = MainWindow2.GetDashboard().ValueNodes;
                    break;
                case DialogMode.Characteristics:
                    nodes = MainWindow2.GetDashboard().CharacteristicNodes;
                    break;
                case DialogMode.All:
                    nodes = MainWindow2.GetDashboard().AllNodes;
                    break;
                // Built from the tune into the current dictionary rather than taken from the
                // dashboard.
                case DialogMode.TuneCharacteristics:
                    foreach (KeyValuePair<string, Characteristic2> pair in tune.GetCharacteristics())
                    {
                        if (pair.Value.Type == Asap2Keyword.CHARACTERISTIC)
                            AddCharacteristic((Characteristic2)pair.Value);
                    }
                    break;
                case DialogMode.CurvesAndMaps:
                    nodes = MainWindow2.GetDashboard().CurveMapNodes;
                    break;
                case DialogMode.Measurements:
                    nodes = MainWindow2.GetDashboard().MeasurementNodes;
                    break;
                case DialogMode.MeasurementsAndVirtual:
                    nodes = MainWindow2.GetDashboard().MeasurementNodes;
                    break;
                // Layout and any unlisted mode build from the tune. Layout is not among the modes
                // that AddCharacteristic and AddMeasurement accept, so in that mode both calls
                // return without adding.
                case DialogMode.Layout:
                default:
                    Dictionary<string, Characteristic2> characteristics = tune.GetCharacteristics();
                    Dictionary<string, MeasurementInfo> measurements = tune.GetMeasurements();
                    foreach (KeyValuePair<string, Characteristic2> pair in characteristics)
                    {
                        if (pair.Value.Type == Asap2Keyword.CHARACTERISTIC)
                            AddCharacteristic((Characteristic2)pair.Value);
                    }
                    foreach (KeyValuePair<string, MeasurementInfo> pair in measurements)
                    {
                        AddMeasurement(pair.Value);
                    }
                    break;
            }

            InitializeComponent();
            UpdateKindPanel();
            if (multiSelect)
            {
                groupTree.SetMultiSelect(true);
                itemTree.SetMultiSelect(true);
                resultList.SelectionMode = SelectionMode.Extended;
            }

            // Each parentless entry becomes a group-tree root, with its whole subtree built by
            // CreateTreeItem. Each childless entry, including an empty group, is cloned without a
            // parent for the flat list, so the flat list shows it with no nesting.
            List<TreeEntry> leaves = new List<TreeEntry>();
            List<TreeViewItem> roots = new List<TreeViewItem>();
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.Parent == null)
                {
                    rootNodes.Add(pair.Value);
                    roots.Add(CreateTreeItem(pair.Value));
                }
                if (pair.Value.childNodes.Count == 0)
                {
                    TreeEntry leaf = pair.Value.Clone(false, null);
                    leaf.Parent = null;
                    leaves.Add(leaf);
                }
            }
            groupTree.SetItems(roots);

            // Ordinal comparison ignoring case: "alpha" sorts before "Beta" even though lowercase
            // letters have higher codes.
            leaves.Sort((a, b) => string.Compare(a.itemName, b.itemName, StringComparison.OrdinalIgnoreCase));
            List<TreeViewItem> leafItems = new List<TreeViewItem>();
            foreach (TreeEntry leaf in leaves)
            {
                leafItems.Add(CreateTreeItem(leaf));
            }
            itemTree.SetItems(leafItems);

            // Entries that got no TreeViewItem hang off a parent that does not list them. They are
            // collected first because removing from a Dictionary while enumerating it throws.
            List<string> orphans = new List<string>();
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.TreeItem == null)
                    orphans.Add(pair.Key);
            }
            foreach (string name in orphans)
            {
                nodes.Remove(name);
            }

            switch (mode)
            {
                case DialogMode.All:
                    foreach (string name in marked)
                    {
                        SelectNode(name);
                    }
                    break;
                case DialogMode.TuneCharacteristics:
                    // The heights are zeroed as well as hidden, because LayoutContent subtracts
                    // both heights and the trees then take the freed space.
                    headerPanel.Visibility = Visibility.Collapsed;
                    headerPanel.Height = 0d;
                    addSelectedButton.Visibility = Visibility.Collapsed;
                    addSelectedButton.Height = 0d;
                    break;
            }

            // Removing before adding keeps a reload from stacking duplicate handlers. Removing a
            // handler that is not attached does nothing.
            itemTree.SelectionChanged -= OnTreeSelectionChanged;
            itemTree.ItemActivated -= OnTreeItemActivated;
            itemTree.SelectionChanged += OnTreeSelectionChanged;
            itemTree.ItemActivated += OnTreeItemActivated;
            groupTree.SelectionChanged -= OnTreeSelectionChanged;
            groupTree.ItemActivated -= OnTreeItemActivated;
            groupTree.SelectionChanged += OnTreeSelectionChanged;
            groupTree.ItemActivated += OnTreeItemActivated;
        }

        /// <summary>
        /// Rebuilds everything from the tune into a fresh dictionary, with the mode taken from the
        /// checked kind radio button when there is one. ApplyKind calls this again on each kind
        /// change.
        /// </summary>
        public void LoadSourceAsMeasurement(Tune tune, DialogMode mode, bool multiSelect)
        {
            // Runs first here because the mode is read from kindPanel, which exists only after the
            // XAML is loaded.
            InitializeComponent();
            measurementView = true;
            nodes = new Dictionary<string, TreeEntry>();

            // Compares the button text in lower case with the ItemKind names. The All button
            // matches neither branch, so a Layout request from ApplyKind becomes All.
            RadioButton checkedButton = kindPanel.Children.OfType<RadioButton>().FirstOrDefault(rb => rb.IsChecked == true);
            if (checkedButton != null)
            {
                string kind = checkedButton.Content.ToString()?.ToLower();
                if (kind == ItemKind.Characteristics.ToString().ToLower())
                {
                    mode = DialogMode.Characteristics;
                    this.mode = DialogMode.Characteristics;
                }
                else if (kind == ItemKind.Measurements.ToString().ToLower())
                {
                    mode = DialogMode.MeasurementsAndVirtual;
                    this.mode = DialogMode.MeasurementsAndVirtual;
                }
                else if (mode == DialogMode.Layout)
                {
                    mode = DialogMode.All;
                    this.mode = DialogMode.All;
                }
                else
                {
                    this.mode = mode;
                }
            }

            this.tune = tune;
            HashSet<string> marked = tune.GetMarkedNames();
            Dictionary<string, Characteristic2> characteristics = tune.GetCharacteristics();
            Dictionary<string, MeasurementInfo> measurements = tune.GetMeasurements();

            // All adds characteristics, measurements and the virtual root. Characteristics adds
            // characteristics only. MeasurementsAndVirtual adds measurements and the virtual root.
            // Any other mode builds no nodes.
            if (mode == DialogMode.All)
            {
                foreach (KeyValuePair<string, Characteristic2> pair in characteristics)
                {
                    if (pair.Value.Type == Asap2Keyword.CHARACTERISTIC)
                        AddCharacteristic((Characteristic2)pair.Value);
                }
                foreach (KeyValuePair<string, MeasurementInfo> pair in measurements)
                {
                    AddMeasurement(pair.Value);
                }
                BuildMeasurementTree();
            }
            else if (mode == DialogMode.Characteristics)
            {
                foreach (KeyValuePair<string, Characteristic2> pair in characteristics)
                {
                    if (pair.Value.Type == Asap2Keyword.CHARACTERISTIC)
                        AddCharacteristic((Characteristic2)pair.Value);
                }
            }
            else if (mode == DialogMode.MeasurementsAndVirtual)
            {
                foreach (KeyValuePair<string, MeasurementInfo> pair in measurements)
                {
                    AddMeasurement(pair.Value);
                }
                BuildMeasurementTree();
            }

            UpdateKindPanel();
            if (multiSelect)
            {
                groupTree.SetMultiSelect(true);
                itemTree.SetMultiSelect(true);
                resultList.SelectionMode = SelectionMode.Extended;
            }

            List<TreeEntry> leaves = new List<TreeEntry>();
            List<TreeViewItem> roots = new List<TreeViewItem>();
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.Parent == null)
                {
                    rootNodes.Add(pair.Value);
                    roots.Add(CreateTreeItem(pair.Value));
                }
                if (pair.Value.childNodes.Count == 0)
                {
                    TreeEntry leaf = pair.Value.Clone(false, null);
                    leaf.Parent = null;
                    leaves.Add(leaf);
                }
            }
            // The same tree, list and orphan passes as in LoadSource, with null-conditional calls
            // on the controls.
            groupTree?.SetItems(roots);

            leaves.Sort((a, b) => string.Compare(a.itemName, b.itemName, StringComparison.OrdinalIgnoreCase));
            List<TreeViewItem> leafItems = new List<TreeViewItem>();
            foreach (TreeEntry leaf in leaves)
            {
                leafItems.Add(CreateTreeItem(leaf));
            }
            itemTree?.SetItems(leafItems);

            List<string> orphans = new List<string>();
            foreach (KeyValuePair<string, TreeEntry> pair in nodes)
            {
                if (pair.Value.TreeItem == null)
                    orphans.Add(pair.Key);
            }
            foreach (string name in orphans)
            {
                nodes.Remove(name);
            }

            // Unlike LoadSource, Characteristics mode also marks the tune's marked names red here.
            switch (mode)
            {
                case DialogMode.All:
                case DialogMode.Characteristics:
                    foreach (string name in marked)
                    {
                        SelectNode(name);
                    }
                    break;
                case DialogMode.TuneCharacteristics:
                    headerPanel.Visibility = Visibility.Collapsed;
                    headerPanel.Height = 0d;
                    addSelectedButton.Visibility = Visibility.Collapsed;
                    addSelectedButton.Height = 0d;
                    break;
            }

            if (itemTree != null)
            {
                itemTree.SelectionChanged -= OnTreeSelectionChanged;
                itemTree.ItemActivated -= OnTreeItemActivated;
                itemTree.SelectionChanged += OnTreeSelectionChanged;
                itemTree.ItemActivated += OnTreeItemActivated;
            }
            if (groupTree != null)
            {
                groupTree.SelectionChanged -= OnTreeSelectionChanged;
                groupTree.ItemActivated -= OnTreeItemActivated;
                groupTree.SelectionChanged += OnTreeSelectionChanged;
                groupTree.ItemActivated += OnTreeItemActivated;
            }

            // Queued at Input priority, so the search box gets focus after this call returns
            // instead of in the middle of loading.
            Dispatcher.BeginInvoke(new Action(FocusSearchBox), DispatcherPriority.Input);
        }

        /// <summary>
        /// The kind radio buttons appear only in measurement view. kindPanel is null before the
        /// XAML is loaded.
        /// </summary>
        private void UpdateKindPanel()
        {
            if (kindPanel == null)
                return;

            kindPanel.Visibility = measurementView ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Loading

        #region Layout

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (searchBox == null)
                return;

            searchBox.Focus();
        }

        /// <summary>
        /// The first change records how far the control's actual size differs from its Width and
        /// Height, and later layouts subtract that difference. For example, Width 300 with a first
        /// new width of 310 gives an offset of 10, so a later width of 410 lays out at 400.
        /// </summary>
        public void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (heightOffset == -1d || widthOffset == -1d)
            {
                widthOffset = e.NewSize.Width - Width;
                heightOffset = e.NewSize.Height - Height;
            }

            LayoutContent(0d, 0d, e.NewSize.Width - widthOffset, e.NewSize.Height - heightOffset);
        }

        /// <summary>
        /// All three views sit at the same canvas position and size. UpdateResultView decides which
        /// one shows. The left and top arguments have no effect on the result.
        /// </summary>
        public void LayoutContent(double left, double top, double width, double height)
        {
            try
            {
                // These clamps match GetMinWidth and GetMinHeight.
                if (width < 100d)
                    width = 100d;
                if (height < 130d)
                    height = 130d;

                Width = width;
                Height = height;

                // Measurement view leaves 35 units of extra room above the views and 45 below. For
                // a height of 400 with header 30 and button 25, the views get 400-30-25-10-45 =
                // 290 here and 335 in the other branch.
                if (measurementView)
                {
                    Canvas.SetTop(itemTree, headerPanel.Height + 35d);
                    Canvas.SetTop(groupTree, headerPanel.Height + 35d);
                    Canvas.SetTop(resultList, headerPanel.Height + 35d);
                    Canvas.SetBottom(addSelectedButton, 10d);
                    headerPanel.Margin = new Thickness(5d, 5d, 0d, 0d);
                    searchBox.Width = width - filterLabel.Width - filterToggle.Width - 15d;
                    addSelectedButton.Width = width - 10d;
                    addSelectedButton.Margin = new Thickness(5d, 0d, 0d, 0d);
                    addSelectedButton.HorizontalAlignment = HorizontalAlignment.Center;
                    itemTree.Height = height - headerPanel.Height - addSelectedButton.Height - 10d - 45d;
                    groupTree.Height = height - headerPanel.Height - addSelectedButton.Height - 10d - 45d;
                    resultList.Height = height - headerPanel.Height - addSelectedButton.Height - 10d - 45d;
                }
                else
                {
                    Canvas.SetTop(itemTree, headerPanel.Height);
                    Canvas.SetTop(groupTree, headerPanel.Height);
                    Canvas.SetTop(resultList, headerPanel.Height);
                    Canvas.SetBottom(addSelectedButton, 0d);
                    itemTree.Height = height - headerPanel.Height - addSelectedButton.Height - 10d;
                    groupTree.Height = height - headerPanel.Height - addSelectedButton.Height - 10d;
                    resultList.Height = height - headerPanel.Height - addSelectedButton.Height - 10d;
                    searchBox.Width = width - filterLabel.Width - filterToggle.Width;
                    addSelectedButton.Width = width;
                }

                // Any exception in this block, for example from controls not yet created, is
                // swallowed, and any sizes already set stay applied.
                itemTree.Width = width;
                groupTree.Width = width;
                resultList.Width = width;
                headerPanel.Width = width;
            }
            catch
            {
            }
        }

        private void OnCanvasMouseDown(object sender, MouseButtonEventArgs e)
        {
            FontHelper.Activate(FontHelper.GetHostControl(this));
        }

        /// <summary>
        /// Selecting the existing text lets the next keystroke replace it rather than append to it.
        /// </summary>
        private void FocusSearchBox()
        {
            if (searchBox == null)
                return;

            if (!string.IsNullOrWhiteSpace(searchBox.Text))
                searchBox.SelectAll();

            searchBox.Focus();
        }

        #endregion Layout

        #region Selection

        /// <summary>
        /// Has two behaviours. In the editor modes a single entry opens an editor for its kind. In
        /// the list modes the non-group names are stored and reported. TuneCharacteristics and
        /// unlisted modes do nothing.
        /// </summary>
        private void NotifySelection(List<TreeEntry> entries)
        {
            switch (mode)
            {
                case DialogMode.All:
                case DialogMode.Layout:
                case DialogMode.MeasurementsAndVirtual:
                case DialogMode.Characteristics:
                    // A pick of more or fewer than one entry opens nothing in these modes, and
                    // ItemsSelected is not raised either.
                    if (entries.Count != 1)
                        return;

                    // Curve and Map entries open the table editor, Value entries open the value
                    // editor and Measurement entries open a graph, each by the entry's Name.
                    switch (entries[0].Kind)
                    {
                        case NodeKind.Curve:
                        case NodeKind.Map:
                            MainWindow2.GetContentView().OpenView(LayoutKind.TableEditor, entries[0].Name);
                            return;
                        case NodeKind.Value:
                            MainWindow2.GetContentView().OpenView(LayoutKind.ValueEditor, entries[0].Name);
                            return;
                        case NodeKind.Measurement:
                            MainWindow2.GetContentView().OpenView(LayoutKind.Graph, entries[0].Name);
                            return;
                        default:
                            return;
                    }
                case DialogMode.Measurements:
                case DialogMode.Recorder:
                case DialogMode.Values:
                case DialogMode.CurvesAndMaps:
                case DialogMode.FunctionGroups:
                case DialogMode.StructureGroups:
                    break;
                default:
                    return;
            }

            // Group entries are dropped from the report, so a pick made only of groups sends an
            // empty list.
            List<string> names = new List<string>();
            foreach (TreeEntry entry in entries)
            {
                if (entry.Kind != NodeKind.Group)
                    names.Add(entry.Name);
            }

            selectedNames = names;
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null call.
            ItemsSelectedHandler handler = ItemsSelected;
            if (handler == null)
                return;

            handler.Invoke(names);
        }

        /// <summary>
        /// Gathers the current pick from the visible view, drops groups and passes the rest to
        /// NotifySelection. With the layout lock checks on, a locked or predefined active layout
        /// stops it with a message.
        /// </summary>
        private void AddSelected()
        {
            if (MainWindow2.GetTune() == null)
                return;

            if (checkLayoutLock)
            {
                if (MainWindow2.GetLayout().GetActiveLayout().IsLocked)
                {
                    FontHelper.ShowMessage(MainWindow2.GetInstance(), Localizer.GetString(2071431066));
                    return;
                }
                if (MainWindow2.GetLayout().GetActiveLayout().IsLayoutPredefined)
                {
                    FontHelper.ShowMessage(MainWindow2.GetInstance(), Localizer.GetString(2071431080));
                    return;
                }
            }

            List<TreeEntry> selected = new List<TreeEntry>();
            // With no search text, the group tree is used when the filter toggle is off and it has
            // a selection. Otherwise the flat list's selection is used, even when the flat list is
            // hidden. With search text, only the result list counts.
            if (string.IsNullOrEmpty(searchBox.Text))
            {
                if (!filterToggle.IsChecked.GetValueOrDefault() && groupTree.GetSelectedItems() != null && groupTree.GetSelectedItems().Count > 0)
                {
                    foreach (TreeViewItem item in groupTree.GetSelectedItems())
                    {
                        selected.Add(GetEntry(item));
                    }
                }
                else if (itemTree.GetSelectedItems() != null && itemTree.GetSelectedItems().Count > 0)
                {
                    foreach (TreeViewItem item in itemTree.GetSelectedItems())
                    {
                        selected.Add(GetEntry(item));
                    }
                }
            }
            else
            {
                if (resultList.SelectedItems == null || resultList.SelectedItems.Count == 0)
                    return;

                foreach (object item in resultList.SelectedItems)
                {
                    selected.Add((TreeEntry)item);
                }
            }

            // Removes groups in place. The i-- keeps the index on the element that slid into the
            // freed slot: for [G, A], G is removed, i goes to -1 then 0, and A is checked next.
            for (int i = 0; i < selected.Count; i++)
            {
                if (selected[i].Kind == NodeKind.Group)
                {
                    selected.RemoveAt(i);
                    i--;
                }
            }

            // A pick made only of groups ends here without notifying anyone.
            if (selected == null || selected.Count == 0)
                return;

            NotifySelection(selected);
        }

        /// <summary>
        /// Double-click or Enter in either tree adds the pick, just as the button does.
        /// </summary>
        private void OnTreeItemActivated()
        {
            AddSelected();
        }

        /// <summary>
        /// Reports the last item of the visible view's selection to linked browsers. It chooses the
        /// source by the same rules as AddSelected.
        /// </summary>
        private void OnTreeSelectionChanged()
        {
            // The selection made by RevealNode is not passed on again.
            if (revealing)
                return;

            if (string.IsNullOrEmpty(searchBox.Text))
            {
                if (!filterToggle.IsChecked.GetValueOrDefault() && groupTree.GetSelectedItems() != null && groupTree.GetSelectedItems().Count > 0)
                {
                    TreeEntry entry = GetEntry(groupTree.GetSelectedItems()[groupTree.GetSelectedItems().Count - 1]);
                    NodeActivated?.Invoke(entry);
                    return;
                }
                if (itemTree.GetSelectedItems() != null && itemTree.GetSelectedItems().Count > 0)
                {
                    TreeEntry entry = GetEntry(itemTree.GetSelectedItems()[itemTree.GetSelectedItems().Count - 1]);
                    NodeActivated?.Invoke(entry);
                    return;
                }
            }
            else
            {
                if (resultList.SelectedItems == null || resultList.SelectedItems.Count == 0)
                    return;

                TreeEntry entry = (TreeEntry)resultList.SelectedItems[resultList.SelectedItems.Count - 1];
                NodeActivated?.Invoke(entry);
            }
        }

        /// <summary>
        /// Unknown names are ignored. This is the handler that a linking browser's NodeExpanded
        /// calls.
        /// </summary>
        public void SetNodeExpanded(string name, bool expanded)
        {
            if (!nodes.ContainsKey(name))
                return;

            nodes[name].TreeItem.IsExpanded = expanded;
        }

        /// <summary>
        /// Looks the entry up by Name, because it usually comes from another browser's dictionary
        /// or is a parentless flat-list clone. It expands every ancestor of the local node, then
        /// selects that node in the group tree. An unknown name clears the group-tree selection
        /// instead.
        /// </summary>
        public void RevealNode(TreeEntry entry)
        {
            string name = entry.Name;
            revealing = true;
            if (nodes.ContainsKey(name))
            {
                TreeEntry node = nodes[name];
                while (node.Parent != null)
                {
                    node = node.Parent;
                    SetNodeExpanded(node.Name, true);
                }
                // The walk moved node up to its root, so the original entry is fetched again
                // before selecting it.
                node = nodes[name];
                groupTree.SelectItem(node.TreeItem);
            }
            else
            {
                groupTree.SelectItem(null);
            }
            revealing = false;
        }

        private void OnResultDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AddSelected();
        }

        private void OnAddSelectedClick(object sender, RoutedEventArgs e)
        {
            AddSelected();
        }

        #endregion Selection

        #region Search and filter

        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateResultView();
        }

        /// <summary>
        /// With an empty search, the filter toggle chooses between the flat list (checked) and the
        /// group tree. Any text hides both trees and fills the result list with a new SearchNodes
        /// result on every change.
        /// </summary>
        private void UpdateResultView()
        {
            if (string.IsNullOrEmpty(searchBox.Text))
            {
                if (filterToggle.IsChecked.GetValueOrDefault())
                {
                    itemTree.Visibility = Visibility.Visible;
                    groupTree.Visibility = Visibility.Hidden;
                }
                else
                {
                    itemTree.Visibility = Visibility.Hidden;
                    groupTree.Visibility = Visibility.Visible;
                }
                resultList.Visibility = Visibility.Hidden;
                return;
            }

            itemTree.Visibility = Visibility.Hidden;
            groupTree.Visibility = Visibility.Hidden;
            resultList.Visibility = Visibility.Visible;
            List<TreeEntry> found = SearchNodes(searchBox.Text);
            resultList.ItemsSource = found;
        }

        private void OnFilterToggleChecked(object sender, RoutedEventArgs e)
        {
            UpdateResultView();
        }

        private void OnFilterToggleUnchecked(object sender, RoutedEventArgs e)
        {
            UpdateResultView();
        }

        /// <summary>
        /// Only measurement view reacts. A null sender casts to null, in which case the checked
        /// button in kindPanel is used instead.
        /// </summary>
        private void OnKindChecked(object sender, RoutedEventArgs e)
        {
            if (!measurementView)
                return;

            RadioButton button = (RadioButton)sender;
            if (button == null)
                button = kindPanel.Children.OfType<RadioButton>().FirstOrDefault(rb => rb.IsChecked == true);

            ApplyKind(button);
        }

        /// <summary>
        /// Rebuilds the whole view from the stored tune in the mode that matches the button's text,
        /// then reapplies the search text to the new nodes. Text matching no ItemKind skips the
        /// rebuild but still refreshes the views.
        /// </summary>
        private void ApplyKind(RadioButton button)
        {
            if (button?.Content == null)
                return;

            string kind = button.Content.ToString()?.ToLower();
            if (kind == ItemKind.All.ToString().ToLower())
                LoadSourceAsMeasurement(tune, DialogMode.Layout, false);
            else if (kind == ItemKind.Characteristics.ToString().ToLower())
                LoadSourceAsMeasurement(tune, DialogMode.Characteristics, false);
            else if (kind == ItemKind.Measurements.ToString().ToLower())
                LoadSourceAsMeasurement(tune, DialogMode.MeasurementsAndVirtual, false);

            UpdateResultView();
        }

        #endregion Search and filter
    }
}
