/*
 * Shows a three-way comparison of two tunes, with a result tune that the user edits and then saves
 * or merges back. Two modes exist: the two-tune constructor diffs a base tune against a master and
 * lets the user merge changed characteristics into the base, while the path constructor diffs
 * against a file and saves the result under a new name. Each constructor fills resultTune, marks
 * every tree node with a diff state, configures the header for the mode and hooks OnLoaded.
 * Selecting a node in either linked tree rebuilds three editors (base, compared, result) on the
 * right half of the canvas. ArrangeControls lays them out, and the button handlers copy
 * characteristics into resultTune.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

using IxroTec.Models.CanConfiguration;
using IxroTec.Models.EcuLogging;

namespace App.Charting
{
    /// <summary>
    /// Represents the tune comparison window.
    /// </summary>
    public sealed partial class TuneComparisonWindow : Window
    {
        /// <summary>
        /// Handler for common mouse move action for all left panel components
        /// </summary>
        public MouseEventHandler MouseMoveHandler;

        /// <summary>
        /// Handler for common mouse up action for all left panel components
        /// </summary>
        public MouseButtonEventHandler MouseUpHandler;

        /// <summary>
        /// Public flag for the window's opener. Only OnFinishClick sets it: true when the user
        /// answers Yes, false on No. Nothing in this window reads it.
        /// </summary>
        public bool SaveOnClose = false;

        /// <summary>
        /// The base map
        /// </summary>
        private Tune baseTune;
        /// <summary>
        /// The compared map
        /// </summary>
        private Tune comparedTune;

        /// <summary>
        /// A map that contains user changes to the tunefile
        /// </summary>
        private Tune resultTune;

        /// <summary>
        /// Curve and map editors for the node selected last, one per tune. All are null when a
        /// value or group node is selected. They are rebuilt on every activation.
        /// </summary>
        private HeatmapView baseHeatmap;
        private HeatmapView comparedHeatmap;
        private HeatmapView resultHeatmap;
        /// <summary>
        /// Heatmap that receives keyboard and text input. It is set through each heatmap's Selected
        /// event and cleared on every node activation.
        /// </summary>
        private HeatmapView activeHeatmap;

        /// <summary>
        /// Value editors for the selected node, one per tune. Only resultParameterGrid is wired to
        /// characteristicChanged, so only it reports edits.
        /// </summary>
        private ParameterGridControl baseParameterGrid;
        private ParameterGridControl comparedParameterGrid;
        private ParameterGridControl resultParameterGrid;
        /// <summary>
        /// Value grid that receives keyboard and text input. It is set through closeRequested and
        /// cleared on every node activation.
        /// </summary>
        private ParameterGridControl activeParameterGrid;

        /// <summary>
        /// Group nodes with the selected group's name, looked up in the primary and secondary tree.
        /// Either one is null when its tree has no such group. The group-wide actions of the copy
        /// and resolve buttons depend on these two fields.
        /// </summary>
        private TreeEntry baseNode;
        private TreeEntry comparedNode;

        /// <summary>
        /// The page width
        /// </summary>
        private double pageWidth;
        /// <summary>
        /// The page height
        /// </summary>
        private double pageHeight;
        /// <summary>
        /// Set by the constructors when any characteristic differs, exists in only one tune, or
        /// cannot be copied. OnLoaded reads it to report that the tunes are identical.
        /// </summary>
        private bool hasDifferences = false;
        /// <summary>
        /// If changes have been made by the user
        /// </summary>
        private bool hasChanges = false;
        /// <summary>
        /// Names of characteristics written into resultTune in master mode, whether by editing,
        /// merging or resolving. OnFinishClick copies exactly these back into baseTune. Being a
        /// set, the same name is copied back only once.
        /// </summary>
        private HashSet<string> changedNames = new HashSet<string>();
        /// <summary>
        /// If the compare opened is the master diff
        /// </summary>
        private bool isMasterCompare;
        /// <summary>
        /// IsMarked state of each characteristic of resultTune as it was loaded. TryAdd keeps the
        /// first value if a name repeats. OnSaveClick restores these flags before writing the file.
        /// This dictionary stays empty in master mode.
        /// </summary>
        private Dictionary<string, bool> originalFlags = new Dictionary<string, bool>();

        /// <summary>
        /// Overload, open a diff for the master base map and master tune. Used for the "Compare to base map" feature.
        /// </summary>
        /// <param name="baseMap">Base map</param>
        /// <param name="masterMap">Master base map</param>
        public TuneComparisonWindow(Tune baseMap, Tune masterMap) : base()
        {
            // Master mode: resultTune starts as a fresh load of the base tune's file. Only the
            // characteristics present in both tunes are copied into it and diffed.
            ActionRunner.Track(Localizer.GetString(2071406350));
            InitializeComponent();
            isMasterCompare = true;
            baseTune = baseMap;
            comparedTune = masterMap;
            // resultTune is a separate Tune instance, so edits made in the result editor do not
            // reach baseTune until OnFinishClick copies them back.
            resultTune = new Tune(baseMap.TuneFilePath, false);

            // When the compared tune is missing, the user sees an error box and the constructor
            // throws, so the caller gets no window.
            if (baseTune == null || comparedTune == null)
            {
                MessageBox.Show(Localizer.GetString(2071406446),
                    Localizer.GetString(2070954301),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                throw new Exception();
            }

            // isMasterCompare must already be true here, because InitializeHeader picks the
            // buttons, texts and filter checkboxes from it.
            this.InitializeHeader();
            primaryGrid.LoadSource(baseTune, DialogMode.Compare, false);
            secondaryGrid.LoadSource(comparedTune, DialogMode.Compare, false);
            // Both trees route activation to the same handler, so a selection in either tree shows
            // the base, compared and result editors together.
            primaryGrid.NodeActivated += this.OnNodeActivated;
            secondaryGrid.NodeActivated += this.OnNodeActivated;
            primaryGrid.LinkView(secondaryGrid, true);
            secondaryGrid.LinkView(primaryGrid, true);

            // Names that exist in only one tune get no state in this mode. Only shared
            // characteristics are copied and can be marked Changed.
            foreach (var entry in baseTune.GetCharacteristicEntries())
            {
                if (comparedTune.FindCharacteristic(entry.Key) != null)
                {
                    bool isEqualInResult;
                    // Copies the base value into resultTune using the overload's final true flag.
                    // The equality reported by this copy is not used. The diff below compares base
                    // against master directly instead.
                    baseTune.CopyCharacteristicTo(entry.Key, resultTune, out isEqualInResult, true);
                    bool isEqual;
                    // Marks both trees only when the characteristic exists in both tunes and
                    // differs in values or axes. Equal characteristics keep their default node
                    // state.
                    if (CompareCharacteristic(entry.Key, baseTune, comparedTune, out isEqual) && !isEqual)
                    {
                        primaryGrid.SetNodeState(entry.Key, DiffStatus.Changed);
                        secondaryGrid.SetNodeState(entry.Key, DiffStatus.Changed);
                        hasDifferences = true;
                    }
                }
            }

            // Trees are refreshed once, after all states are set. ApplyFilters then applies the
            // master filter set by InitializeHeader, in which only the "same" checkbox is checked.
            this.primaryGrid.NodeTree.Refresh();
            this.secondaryGrid.NodeTree.Refresh();
            ApplyFilters();
            // Hooked last, so the "no differences" check in OnLoaded runs once the window has
            // loaded, using the hasDifferences value computed above.
            Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Overload, open a diff for a tune and compare it against the original tunefile.
        /// </summary>
        /// <param name="baseMap">The base map</param>
        /// <param name="comparePath">The compared map</param>
        /// <param name="isFinalTune">If the opened tunefile which we're comparing is the final tunefile or a compare file</param>
        /// <param name="canConfig">CAN configuration applied to the result tune</param>
        /// <param name="logConfig">ECU logging configuration applied to the result tune</param>
        public TuneComparisonWindow(Tune baseMap, string comparePath, bool isFinalTune, CanConfig canConfig = null, EcuLogConfig logConfig = null)
        {
            // File mode. isMasterCompare keeps its default false, so InitializeHeader shows the
            // copy and save buttons instead of merge, resolve and finish.
            ActionRunner.Track(Localizer.GetString(2071406402));
            InitializeComponent();
            baseTune = baseMap;
            comparedTune = new Tune(comparePath, false);
            // Picks the file loaded into resultTune. With isFinalTune it is the compared file,
            // otherwise the base tune's own file. The loop below then copies into resultTune from
            // the other tune.
            var filePath = isFinalTune ? comparePath : baseTune.TuneFilePath;
            resultTune = new Tune(filePath, false);

            if (baseTune == null || comparedTune == null)
            {
                MessageBox.Show(Localizer.GetString(2071406446),
                    Localizer.GetString(2070954301),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                throw new Exception();
            }

            // Remember the original flags
            foreach (var item in resultTune.GetCharacteristics())
            {
                // Recorded before the comparison loop copies characteristics into resultTune, so
                // the flags reflect the file as loaded.
                originalFlags.TryAdd(item.Key, item.Value.IsMarked);
            }

            this.InitializeHeader();
            primaryGrid.LoadSource(baseTune, DialogMode.Compare, false);
            secondaryGrid.LoadSource(comparedTune, DialogMode.Compare, false);
            primaryGrid.NodeActivated += this.OnNodeActivated;
            secondaryGrid.NodeActivated += this.OnNodeActivated;
            primaryGrid.LinkView(secondaryGrid, true);
            secondaryGrid.LinkView(primaryGrid, true);

            // Base-side pass. A name missing from the compared tune is Added, and only in the
            // primary tree. A shared name is copied into resultTune, and the outcome of that copy
            // decides its state in both trees.
            foreach (var baseEntry in baseTune.GetCharacteristicEntries())
            {
                if (comparedTune.FindCharacteristic(baseEntry.Key) == null)
                {
                    primaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Added);
                    hasDifferences = true;
                }
                else
                {
                    bool isEqual;
                    // Copies from the tune whose file was not loaded into resultTune: base when
                    // isFinalTune is true, compared otherwise. The isEqual it reports decides
                    // Changed versus Unchanged.
                    bool copied = isFinalTune
                        ? baseTune.CopyCharacteristicTo(baseEntry.Key, resultTune, out isEqual, false)
                        : comparedTune.CopyCharacteristicTo(baseEntry.Key, resultTune, out isEqual, false);
                    if (copied)
                    {
                        if (!isEqual)
                        {
                            primaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Changed);
                            secondaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Changed);
                            hasDifferences = true;
                        }
                        else
                        {
                            primaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Unchanged);
                            secondaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Unchanged);
                        }
                    }
                    else
                    {
                        // A shared characteristic that CopyCharacteristicTo refuses to copy is
                        // flagged Incompatible in both trees and counts as a difference.
                        primaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Incompatible);
                        secondaryGrid.SetNodeState(baseEntry.Key, DiffStatus.Incompatible);
                        hasDifferences = true;
                    }
                }
            }

            // Compared-side pass. Names missing from the base tune are Removed, and only in the
            // secondary tree. Names found in both were already handled by the first loop.
            foreach (var comparedEntry in comparedTune.GetCharacteristicEntries())
            {
                if (baseTune.FindCharacteristic(comparedEntry.Key) == null)
                {
                    secondaryGrid.SetNodeState(comparedEntry.Key, DiffStatus.Removed);
                    hasDifferences = true;
                }
            }
            this.primaryGrid.NodeTree.Refresh();
            this.secondaryGrid.NodeTree.Refresh();
            ApplyFilters();

            // Configurations are applied after the diff. The CAN and logging settings passed in
            // therefore change resultTune without affecting any node state.
            resultTune.ApplyConfig(canConfig);
            resultTune.ApplyConfig(logConfig);

            Loaded += this.OnLoaded;
        }


        /// <summary>
        /// Sets the window's title, icon, button visibility, header texts and filter checkboxes
        /// according to isMasterCompare. It needs baseTune, comparedTune and, in file mode,
        /// resultTune to be assigned already. In master mode the filter checkboxes are fixed:
        /// "same" is checked and the other four are unchecked and hidden. In file mode the
        /// checkboxes are left as they are, and each name line gets a version string from
        /// GetMeasurementResult(false).
        /// </summary>
        private void InitializeHeader()
        {
            if (isMasterCompare)
            {
                Title = Localizer.GetString(2071406376);
                Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(Localizer.GetString(2071405782)));
                copyToPrimaryButton.Visibility = Visibility.Hidden;
                copyToCompareButton.Visibility = Visibility.Hidden;
                saveAsButton.Visibility = Visibility.Hidden;
                mergeAllButton.Visibility = Visibility.Visible;
                markResolvedButton.Visibility = Visibility.Visible;
                finishButton.Visibility = Visibility.Visible;
                primaryHeaderText.Text = Localizer.GetString(2071405708);
                secondaryHeaderText.Text = Localizer.GetString(2071405758);
                primaryNameText.Text = Localizer.GetString(2071405743) + baseTune.GetDisplayName();
                primaryNameText.ToolTip = Localizer.GetString(2071405743) + baseTune.GetDisplayName();
                compareNameText.Text = Localizer.GetString(2071405660) + comparedTune.GetDisplayName();
                compareNameText.ToolTip = Localizer.GetString(2071405660) + comparedTune.GetDisplayName();
                fileNameText.Text = Localizer.GetString(2071405632) + baseTune.GetDisplayName();
                fileNameText.ToolTip = Localizer.GetString(2071405632) + baseTune.GetDisplayName();
                showAddedCheck.IsChecked = false;
                showAddedCheck.Visibility = Visibility.Hidden;
                // unselectable;
                showSameCheck.IsChecked = true;
                showSameCheck.IsHitTestVisible = false;
                showSameCheck.Visibility = Visibility.Visible;
                showChangedCheck.IsChecked = false;
                showChangedCheck.Visibility = Visibility.Hidden;
                showRemovedCheck.IsChecked = false;
                showRemovedCheck.Visibility = Visibility.Hidden;
                showMovedCheck.IsChecked = false;
                showMovedCheck.Visibility = Visibility.Hidden;
            }
            else
            {
                Title = Localizer.GetString(2071405680);
                Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(Localizer.GetString(2071405671)));
                copyToPrimaryButton.Visibility = Visibility.Visible;
                copyToCompareButton.Visibility = Visibility.Visible;
                saveAsButton.Visibility = Visibility.Visible;
                mergeAllButton.Visibility = Visibility.Hidden;
                markResolvedButton.Visibility = Visibility.Hidden;
                finishButton.Visibility = Visibility.Hidden;
                var mapInfo1 = (baseTune.GetMeasurementResult(false));
                var mapInfo2 = (comparedTune.GetMeasurementResult(false));
                var mapInfo3 = (resultTune.GetMeasurementResult(false));
                string version1 = mapInfo1.GetVersionInfo().ToDisplayString();
                string version2 = mapInfo2.GetVersionInfo().ToDisplayString();
                string version3 = mapInfo3.GetVersionInfo().ToDisplayString();
                primaryHeaderText.Text = Localizer.GetString(2071405708);
                secondaryHeaderText.Text = Localizer.GetString(2071405601);
                primaryNameText.Text = Localizer.GetString(2071405743) + baseTune.GetDisplayName();
                primaryNameText.ToolTip = Localizer.GetString(2071405743) + baseTune.GetDisplayName();
                compareNameText.Text = Localizer.GetString(2071406034) + comparedTune.GetDisplayName();
                compareNameText.ToolTip = Localizer.GetString(2071406034) + comparedTune.GetDisplayName();
                fileNameText.Text = Localizer.GetString(2071406018);
                primaryValueText.Text = Localizer.GetString(2071406064) + version1;
                compareValueText.Text = Localizer.GetString(2071406064) + version2;
                fileValueText.Text = Localizer.GetString(2071406063) + version3;
            }
        }


        /// <summary>
        /// Runs once after load. If no difference was found, or either tree has no groups, an
        /// information box is shown. File mode then checks the "added" filter, while master mode
        /// closes the window, since nothing is left to merge.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ActionRunner.Track();
            if (!hasDifferences || !(primaryGrid.HasGroups() && secondaryGrid.HasGroups()))
            {
                MessageBox.Show(Localizer.GetString(2071406053),
                    Localizer.GetString(2070954301),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                if (!isMasterCompare)
                {
                    showAddedCheck.IsChecked = true;
                }
                else
                {
                    Close();
                }
            }
            Activate();
            Focus();
        }


        /// <summary>
        /// Compares a characteristic of two tunes without changing either: false when one of them
        /// lacks it, otherwise isEqual tells whether values and axes match.
        /// </summary>
        private bool CompareCharacteristic(string name, Tune first, Tune second, out bool isEqual)
        {
            // The out parameter must be assigned on every path, so it is cleared before the early
            // return for a missing characteristic.
            isEqual = false;
            Characteristic2 a = first.FindCharacteristic(name);
            Characteristic2 b = second.FindCharacteristic(name);
            if (a == null || b == null)
            {
                return false;
            }
            // Both the values and the axes must match. A map with equal values but different axis
            // breakpoints therefore counts as changed.
            isEqual = Tune.ValuesEqual(a.Value, b.Value) && Tune.AxesEqual(a.GetAxes(), b.GetAxes());
            return true;
        }

        /// <summary>
        /// Creates the control for the given node
        /// </summary>
        /// <param name="node">The node</param>
        private void OnNodeActivated(TreeEntry node)
        {
            // delete old children
            var name = node.GetName();
            // The old editors are detached and removed from the canvas before new ones are built,
            // so the canvas holds at most one editor per tune. The active editors are cleared so
            // that key input cannot reach a detached control.
            var nodeType = node.GetKind();
            activeHeatmap = null;
            if (baseHeatmap != null)
            {
                baseHeatmap.Detach();
                layoutCanvas.Children.Remove(baseHeatmap);
                baseHeatmap = null;
            }
            if (comparedHeatmap != null)
            {
                comparedHeatmap.Detach();
                layoutCanvas.Children.Remove(comparedHeatmap);
                comparedHeatmap = null;
            }
            if (resultHeatmap != null)
            {
                resultHeatmap.Detach();
                layoutCanvas.Children.Remove(resultHeatmap);
                resultHeatmap = null;
            }

            activeParameterGrid = null;
            if (baseParameterGrid != null)
            {
                baseParameterGrid.DetachFromGrid();
                layoutCanvas.Children.Remove(baseParameterGrid);
                baseParameterGrid = null;
            }
            if (comparedParameterGrid != null)
            {
                comparedParameterGrid.DetachFromGrid();
                layoutCanvas.Children.Remove(comparedParameterGrid);
                comparedParameterGrid = null;
            }
            if (resultParameterGrid != null)
            {
                resultParameterGrid.DetachFromGrid();
                layoutCanvas.Children.Remove(resultParameterGrid);
                resultParameterGrid = null;
            }

            // Cleared so that the group actions of the copy and resolve buttons apply only while a
            // group node is the current selection.
            baseNode = null;
            comparedNode = null;

            try
            {
                // Each tune is looked up separately. An editor is created only for the tunes that
                // contain the name, so a characteristic in only one tune shows a single editor
                // plus the result editor if resultTune has it.
                var bConfig = (Characteristic2)baseTune.FindCharacteristic(name);
                var cConfig = (Characteristic2)comparedTune.FindCharacteristic(name);
                var fileConfig = (Characteristic2)resultTune.FindCharacteristic(name);
                switch (nodeType)
                {
                    case NodeKind.Value:
                        if (bConfig != null)
                        {
                            baseParameterGrid = new ParameterGridControl(name, baseTune, this, true, false);
                            baseParameterGrid.closeRequested += this.SetFocusedListEditor;
                            layoutCanvas.Children.Add(baseParameterGrid);
                        }
                        if (cConfig != null)
                        {
                            comparedParameterGrid = new ParameterGridControl(name, comparedTune, this, true, false);
                            comparedParameterGrid.closeRequested += this.SetFocusedListEditor;
                            layoutCanvas.Children.Add(comparedParameterGrid);
                        }
                        if (fileConfig != null)
                        {
                            // The result grid takes the flag pair in reverse order from the base
                            // and compared grids. It is also the only grid wired to
                            // characteristicChanged, so its edits reach OnCharacteristicChanged.
                            resultParameterGrid = new ParameterGridControl(name, resultTune, this, false, true);
                            resultParameterGrid.closeRequested += this.SetFocusedListEditor;
                            resultParameterGrid.characteristicChanged += this.OnCharacteristicChanged;
                            layoutCanvas.Children.Add(resultParameterGrid);
                        }
                        break;
                    // Curves and maps share one case. HeatmapView handles both, and only the
                    // result view is given the reversed flag pair and a ValuesChanged handler.
                    case NodeKind.Curve:
                    case NodeKind.Map:
                        if (bConfig != null)
                        {
                            baseHeatmap = new HeatmapView(bConfig, string.Empty, baseTune, true, false, true);
                            baseHeatmap.ValueGrid.SetOwner(this);
                            baseHeatmap.Selected += this.SetActiveKeyEditor;
                            layoutCanvas.Children.Add(baseHeatmap);
                            if (baseHeatmap.ValueGrid != null)
                            {
                                baseHeatmap.ValueGrid.Redraw();
                            }
                        }
                        if (cConfig != null)
                        {
                            comparedHeatmap = new HeatmapView(cConfig, string.Empty, comparedTune, true, false, true);
                            comparedHeatmap.ValueGrid.SetOwner(this);
                            comparedHeatmap.Selected += this.SetActiveKeyEditor;
                            layoutCanvas.Children.Add(comparedHeatmap);
                            if (comparedHeatmap.ValueGrid != null)
                            {
                                comparedHeatmap.ValueGrid.Redraw();
                            }
                        }
                        if (fileConfig != null)
                        {
                            resultHeatmap = new HeatmapView(fileConfig, string.Empty, resultTune, false, true, true);
                            resultHeatmap.ValueGrid.SetOwner(this);
                            resultHeatmap.Selected += this.SetActiveKeyEditor;
                            resultHeatmap.ValuesChanged += this.OnCharacteristicChanged;
                            layoutCanvas.Children.Add(resultHeatmap);
                            if (resultHeatmap.ValueGrid != null)
                            {
                                resultHeatmap.ValueGrid.Redraw();
                            }
                        }
                        break;
                    // A group has no editor. It only records the node with the same name in each
                    // tree, which may be null when a tree lacks it, for use by the group-wide
                    // buttons.
                    case NodeKind.Group:
                        baseNode = primaryGrid.FindNode(node.GetName());
                        comparedNode = secondaryGrid.FindNode(node.GetName());
                        break;
                }
            }
            catch (Exception exception)
            {
                // An error while building editors is logged with the node name. Layout still runs
                // below, so any editors created before the failure are positioned.
                ErrorLog.ErrorLogger.Log(exception, Localizer.GetString(2071405984) + name);
            }

            // The page size stored by the last ArrangeControls call is used, because the new
            // controls need positions before the next SizeChanged event.
            ArrangeControls(pageWidth, pageHeight);
        }

        /// <summary>
        /// Called when a characteristic was changed in the result editors
        /// </summary>
        /// <param name="name">Name of the changed characteristic</param>
        private void OnCharacteristicChanged(string name)
        {
            // In master mode each edited name is recorded so that OnFinishClick can copy it back
            // into baseTune. File mode keeps edits only in resultTune, until the user saves.
            if (isMasterCompare)
            {
                changedNames.Add(name);
                hasChanges = true;
            }
            // Reloads whichever result editor is showing, so the edit appears in the result view.
            if (resultHeatmap != null)
            {
                resultHeatmap.RefreshView(false);

                if (resultHeatmap.ValueGrid != null)
                {
                    resultHeatmap.ValueGrid.Redraw();
                }
            }
            if (resultParameterGrid != null)
            {
                resultParameterGrid.ReloadGrid();
            }
        }

        /// <summary>
        /// Called when the window size changed, to refresh graphics
        /// </summary>
        /// <param name="width">page width</param>
        /// <param name="height">page height</param>
        private void ArrangeControls(double width, double height)
        {
            // The left half holds the two trees, stacked with the checkbox row between them. The
            // right half holds three editors, stacked base, compared, result. For example, at
            // 1200×800 with a 20-high checkbox, halfWidth is 600 and checkRowHeight is 25.
            // treeHeight is then (800−60−25)/2 = 357.5 and editorHeight is (800−110)/3 = 230.
            double halfWidth = width / 2;
            double checkRowHeight = showAddedCheck.Height + 5;
            double treeHeight = (height - 60 - checkRowHeight) / 2;
            double editorHeight = (height - 110) / 3;

            // Both trees get the same inner layout. Their vertical position comes from
            // Canvas.SetTop, and the secondary tree starts below the checkbox row, at 382.5 in the
            // example above.
            primaryGrid.LayoutContent(0, 30, halfWidth - 10 - 1, treeHeight - 1);
            secondaryGrid.LayoutContent(0, 30, halfWidth - 10 - 1, treeHeight - 1);
            Canvas.SetTop(secondaryGrid, treeHeight + checkRowHeight);
            Canvas.SetTop(primaryCheckPanel, treeHeight + 3);
            Canvas.SetTop(primaryHeaderText, treeHeight / 2 - 50);
            // Places the secondary header at 1.5 × treeHeight above the checkbox panel's height,
            // for example 536.25 − panel height when treeHeight is 357.5.
            Canvas.SetTop(secondaryHeaderText, (treeHeight + treeHeight) * 3 / 4 - primaryCheckPanel.Height);

            separatorLeft.Height = (height - 60);
            Canvas.SetLeft(separatorLeft, halfWidth);
            separatorTopLeft.Width = halfWidth;
            Canvas.SetTop(separatorTopLeft, treeHeight);
            separatorBottomLeft.Width = halfWidth;
            Canvas.SetTop(separatorBottomLeft, treeHeight + checkRowHeight);
            separatorMidLeft.Width = halfWidth;
            Canvas.SetLeft(separatorMidLeft, halfWidth);
            Canvas.SetTop(separatorMidLeft, editorHeight + 16);
            separatorLowerLeft.Width = halfWidth;
            Canvas.SetLeft(separatorLowerLeft, halfWidth);
            Canvas.SetTop(separatorLowerLeft, editorHeight * 2 + 33);
            separatorCenter.Width = width;
            Canvas.SetTop(separatorCenter, treeHeight * 2 + checkRowHeight);
            separatorTopRight.Width = halfWidth;
            Canvas.SetLeft(separatorTopRight, halfWidth);
            Canvas.SetTop(separatorTopRight, 16);
            separatorMidRight.Width = halfWidth;
            Canvas.SetLeft(separatorMidRight, halfWidth);
            Canvas.SetTop(separatorMidRight, editorHeight + 33);
            separatorLowerRight.Width = halfWidth;
            Canvas.SetLeft(separatorLowerRight, halfWidth);
            Canvas.SetTop(separatorLowerRight, editorHeight * 2 + 49);

            // Centres each name panel over the right half: halfWidth + halfWidth/2 − panelWidth/2.
            // With halfWidth 600 and a 200-wide panel, that is 800. ActualWidth is 0 until the
            // panel has been measured.
            Canvas.SetLeft(primaryNamePanel, halfWidth + halfWidth / 2 - primaryNamePanel.ActualWidth / 2);
            Canvas.SetTop(primaryNamePanel, 1);
            Canvas.SetLeft(compareNamePanel, halfWidth + halfWidth / 2 - compareNamePanel.ActualWidth / 2);
            Canvas.SetTop(compareNamePanel, editorHeight + 17);
            Canvas.SetLeft(fileNamePanel, halfWidth + halfWidth / 2 - fileNamePanel.ActualWidth / 2);
            Canvas.SetTop(fileNamePanel, editorHeight * 2 + 34);


            // Editor tops are 17, editorHeight+34 and 2·editorHeight+50, which gives 17, 264 and
            // 510 in the example. Each sits just below its name panel and separator.
            if (baseHeatmap != null)
            {
                baseHeatmap.ArrangeLayout(0, 0, halfWidth - 1, editorHeight - 1);
                Canvas.SetLeft(baseHeatmap, halfWidth + 1);
                Canvas.SetTop(baseHeatmap, 17);
            }
            if (comparedHeatmap != null)
            {
                comparedHeatmap.ArrangeLayout(0, 0, halfWidth - 1, editorHeight - 2);
                Canvas.SetLeft(comparedHeatmap, halfWidth + 1);
                Canvas.SetTop(comparedHeatmap, editorHeight + 34);
            }
            if (resultHeatmap != null)
            {
                resultHeatmap.ArrangeLayout(0, 0, halfWidth - 1, editorHeight - 2);
                Canvas.SetLeft(resultHeatmap, halfWidth + 1);
                Canvas.SetTop(resultHeatmap, editorHeight * 2 + 50);
            }
            if (baseParameterGrid != null)
            {
                baseParameterGrid.ResizeGrid(0, 0, halfWidth - 1, editorHeight - 1);
                Canvas.SetLeft(baseParameterGrid, halfWidth + 1);
                Canvas.SetTop(baseParameterGrid, 17);
            }
            if (comparedParameterGrid != null)
            {
                comparedParameterGrid.ResizeGrid(0, 0, halfWidth - 1, editorHeight - 2);
                Canvas.SetLeft(comparedParameterGrid, halfWidth + 1);
                Canvas.SetTop(comparedParameterGrid, editorHeight + 34);
            }
            if (resultParameterGrid != null)
            {
                resultParameterGrid.ResizeGrid(0, 0, halfWidth - 1, editorHeight - 2);
                Canvas.SetLeft(resultParameterGrid, halfWidth + 1);
                Canvas.SetTop(resultParameterGrid, editorHeight * 2 + 50);
            }
            // The size is stored for OnNodeActivated, which rearranges new editors without a
            // SizeChanged event.
            pageWidth = width;
            pageHeight = height;
        }

        private void OnCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ArrangeControls(e.NewSize.Width, e.NewSize.Height);
        }


        private void OnFilterChanged(object sender, RoutedEventArgs e)
        {
            ApplyFilters();
        }

        /// <summary>
        /// Ui action when checkboxes changed
        /// </summary>
        private void ApplyFilters()
        {
            // The checkbox fields are null until InitializeComponent has created them, and an
            // indeterminate checkbox has a null IsChecked. Either case returns early, so the trees
            // are filtered only with five definite values.
            if (showAddedCheck == null || showSameCheck == null || showChangedCheck == null || showRemovedCheck == null || showMovedCheck == null)
            {
                return;
            }
            if (showAddedCheck.IsChecked == null || !showSameCheck.IsChecked.HasValue || !showChangedCheck.IsChecked.HasValue ||
                !showRemovedCheck.IsChecked.HasValue || !showMovedCheck.IsChecked.HasValue)
            {
                return;
            }

            // Both trees get the same five flags, so the two trees always use the same filter.
            primaryGrid.SetVisibilityByKind((bool)showAddedCheck.IsChecked, (bool)showSameCheck.IsChecked, (bool)showChangedCheck.IsChecked, (bool)showRemovedCheck.IsChecked, (bool)showMovedCheck.IsChecked);
            secondaryGrid.SetVisibilityByKind((bool)showAddedCheck.IsChecked, (bool)showSameCheck.IsChecked, (bool)showChangedCheck.IsChecked, (bool)showRemovedCheck.IsChecked, (bool)showMovedCheck.IsChecked);
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog;
            dialog = new SaveFileDialog();
            dialog.Filter = Localizer.GetString(2070956288);

            // A cancelled dialog returns false or null, which leaves everything unchanged.
            if (dialog.ShowDialog() ?? false)
            {
                // Restores each characteristic's IsMarked flag to its value at load time. Names
                // not seen then are unmarked, so the saved file carries none of the marks set
                // during the comparison.
                foreach (var item in resultTune.GetCharacteristics())
                {
                    item.Value.IsMarked = originalFlags.ContainsKey(item.Key) ? originalFlags[item.Key] : false;
                }

                EcuErrors.EcuError result;
                result = resultTune.SaveAs(dialog.FileName);

                // Only Ok closes the window. Fail shows a warning and any other error shows an
                // error box, and in both cases the window stays open, so the user can try another
                // path.
                if (result == EcuErrors.EcuError.Ok)
                {
                    MessageBox.Show(Localizer.GetString(2071405828),
                    Localizer.GetString(2070954301),
                    MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    Close();
                }
                else if (result == EcuErrors.EcuError.Fail)
                {
                    MessageBox.Show(Localizer.GetString(2071405863),
                        Localizer.GetString(2070954301),
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show(Localizer.GetString(2071405205),
                        Localizer.GetString(2070954301),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
            }
        }

        private void OnFinishClick(object sender, RoutedEventArgs e)
        {
            // Without changes the window just closes and SaveOnClose keeps its current value. With
            // changes, Cancel keeps the window open.
            if (hasChanges)
            {
                var answer = MessageBox.Show(Localizer.GetString(2071405081),
                    Localizer.GetString(2070954301), MessageBoxButton.YesNoCancel, MessageBoxImage.Information);
                // Edited characteristics are copied back into the base tune only with an answer
                // that closes the window (Yes or No); Cancel leaves the base tune unchanged.
                if (answer == MessageBoxResult.Yes || answer == MessageBoxResult.No)
                {
                    foreach (var item in changedNames)
                    {
                        bool isEqual;
                        resultTune.CopyCharacteristicTo(item, baseTune, out isEqual, false);
                    }
                }
                if (answer == MessageBoxResult.Yes)
                {
                    SaveOnClose = true;
                    Close();
                }
                else if (answer == MessageBoxResult.No)
                {
                    SaveOnClose = false;
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies the compared tune's value of the shown characteristic into resultTune and records
        /// its name for OnFinishClick. A shown heatmap pair takes precedence over a parameter grid
        /// pair. With no editor open, the group path runs instead.
        /// </summary>
        private void OnMarkResolvedClick(object sender, RoutedEventArgs e)
        {
            if (comparedHeatmap != null && resultHeatmap != null)
            {
                bool isEqual;
                comparedTune.CopyCharacteristicTo(comparedHeatmap.SourceName, resultTune, out isEqual, false);
                changedNames.Add(comparedHeatmap.SourceName);
                resultHeatmap.RefreshView(false);
            }
            else if (comparedParameterGrid != null && resultParameterGrid != null)
            {
                bool isEqual;
                // A parameter grid is identified by the characteristic name of its first grid
                // item.
                comparedTune.CopyCharacteristicTo(comparedParameterGrid.gridItems[0].characteristicName, resultTune, out isEqual, false);
                changedNames.Add(comparedParameterGrid.gridItems[0].characteristicName);
                resultParameterGrid.ReloadGrid();
            }
            else if (baseParameterGrid == null && baseHeatmap == null && comparedParameterGrid == null && comparedHeatmap == null && resultParameterGrid == null && resultHeatmap == null)
            {
                // Runs only when the group exists in both trees or in neither. If the group is
                // found, its compared-tree subtree is applied from comparedTune. If neither
                // exists, the user only gets a message.
                if (baseNode != null && comparedNode != null || (baseNode == null && comparedNode == null))
                {
                    var answer = MessageBox.Show(Localizer.GetString(2071405095),
                        Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Information);
                    if (answer == MessageBoxResult.Yes)
                    {
                        // additional or removed nodes
                        if (baseNode != null)
                        {
                            ApplyRecursive(comparedNode, comparedTune);
                        }
                        else
                        {
                            MessageBox.Show(Localizer.GetString(2071405403),
                                Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
            }
            // Set on every click, even if the user declined the dialog or nothing was copied.
            // OnFinishClick will then ask before closing.
            hasChanges = true;
        }

        private void OnMergeAllClick(object sender, RoutedEventArgs e)
        {
            var answer = MessageBox.Show(Localizer.GetString(2071405379),
                Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Information);
            if (answer == MessageBoxResult.Yes)
            {
                // Walks every root of the secondary tree. In master mode ApplyRecursive copies
                // only the Changed leaves, so Merge All writes the master's value for each
                // differing characteristic into resultTune.
                foreach (var item in secondaryGrid.GetRootNodes())
                {
                    ApplyRecursive(item, comparedTune);
                }

                // Only the result editor for the current selection is reloaded. Other merged
                // characteristics show their new values when they are next selected.
                if (comparedHeatmap != null && resultHeatmap != null)
                {
                    resultHeatmap.RefreshView(false);
                }
                else if (comparedParameterGrid != null && resultParameterGrid != null)
                {
                    resultParameterGrid.ReloadGrid();
                }
                hasChanges = true;
            }
        }

        /// <summary>
        /// Recursive Apply function
        /// </summary>
        /// <param name="node">The node to apply</param>
        /// <param name="source">The tune the values are taken from</param>
        private void ApplyRecursive(TreeEntry node, Tune source)
        {
            // Depth-first: groups recurse into childNodes, and value, curve and map leaves are
            // copied into resultTune by name. Other node kinds are ignored.
            if (node.GetKind() == NodeKind.Group)
            {
                foreach (var child in node.childNodes)
                {
                    ApplyRecursive(child, source);
                }
            }
            else if (node.GetKind() == NodeKind.Value || node.GetKind() == NodeKind.Curve ||
                     node.GetKind() == NodeKind.Map)
            {
                // In master mode, leaves that are not Changed are skipped. In file mode every leaf
                // under the node is copied, whatever its state.
                if (isMasterCompare && node.GetStatus() != DiffStatus.Changed)
                {
                    return;
                }

                bool isEqual;
                source.CopyCharacteristicTo(node.GetName(), resultTune, out isEqual, false);
                // Names are recorded only in master mode, which is where OnFinishClick copies them
                // back into baseTune.
                if (isMasterCompare)
                {
                    changedNames.Add(node.GetName());
                    hasChanges = true;
                }
            }
        }

        /// <summary>
        /// Writes the base tune's value of the shown characteristic, or of the selected group, into
        /// resultTune. It uses the same editor precedence and group conditions as
        /// OnMarkResolvedClick.
        /// </summary>
        private void OnCopyToPrimaryClick(object sender, RoutedEventArgs e)
        {
            bool isEqual;
            if (baseHeatmap != null && resultHeatmap != null)
            {
                baseTune.CopyCharacteristicTo(baseHeatmap.SourceName, resultTune, out isEqual, false);
                resultHeatmap.RefreshView(false);
            }
            else if (baseParameterGrid != null && resultParameterGrid != null)
            {
                baseTune.CopyCharacteristicTo(baseParameterGrid.gridItems[0].characteristicName, resultTune, out isEqual, false);
                resultParameterGrid.ReloadGrid();
            }
            else if (baseParameterGrid == null && baseHeatmap == null && comparedParameterGrid == null && comparedHeatmap == null && resultParameterGrid == null && resultHeatmap == null)
            {
                if (baseNode != null && comparedNode != null || (baseNode == null && comparedNode == null))
                {
                    var answer = MessageBox.Show(Localizer.GetString(2071405095),
                        Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Information);
                    if (answer == MessageBoxResult.Yes)
                    {
                        if (baseNode != null)
                        {
                            ApplyRecursive(baseNode, baseTune);
                        }
                        else
                        {
                            // With no group selected the whole first root of the primary tree is
                            // applied, if that tree has one.
                            var firstRoot = primaryGrid.GetRootNodes().FirstOrDefault();
                            if (firstRoot != null)
                            {
                                ApplyRecursive(firstRoot, baseTune);
                            }
                        }
                        // After a confirmed group copy, an OperandPair of the base and result
                        // tunes is published on EventRegistry. Single-characteristic copies do not
                        // publish it.
                        EventRegistry.Publish(new OperandPair(baseTune, resultTune));
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of OnCopyToPrimaryClick that takes values from comparedTune. With no group
        /// selected it applies the secondary tree's first root, and it publishes no event.
        /// </summary>
        private void OnCopyToCompareClick(object sender, RoutedEventArgs e)
        {
            bool isEqual;
            if (comparedHeatmap != null && resultHeatmap != null)
            {
                comparedTune.CopyCharacteristicTo(comparedHeatmap.SourceName, resultTune, out isEqual, false);
                resultHeatmap.RefreshView(false);
            }
            else if (comparedParameterGrid != null && resultParameterGrid != null)
            {
                comparedTune.CopyCharacteristicTo(comparedParameterGrid.gridItems[0].characteristicName, resultTune, out isEqual, false);
                resultParameterGrid.ReloadGrid();
            }
            else if (baseParameterGrid == null && baseHeatmap == null && comparedParameterGrid == null && comparedHeatmap == null && resultParameterGrid == null && resultHeatmap == null)
            {
                if (baseNode != null && comparedNode != null || (baseNode == null && comparedNode == null))
                {
                    var answer = MessageBox.Show(Localizer.GetString(2071405095),
                        Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Information);
                    if (answer == MessageBoxResult.Yes)
                    {
                        if (baseNode != null)
                        {
                            ApplyRecursive(comparedNode, comparedTune);
                        }
                        else
                        {
                            ApplyRecursive(secondaryGrid.GetRootNodes()[0], comparedTune);
                        }
                    }
                }
            }
        }

        private void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            // Forwards the key to both active editors, if set, before the Escape check. Escape
            // therefore reaches the editors first and then closes the window.
            if (activeHeatmap != null)
            {
                activeHeatmap.OnPreviewKeyDown(sender, e);
            }
            if (activeParameterGrid != null)
            {
                activeParameterGrid.OnKeyDown(sender, e);
            }

            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void OnWindowTextInput(object sender, TextCompositionEventArgs e)
        {
            // Empty text compositions are dropped, so the editors only receive actual characters.
            if (string.IsNullOrEmpty(e.Text))
                return;
            if (activeHeatmap != null)
            {
                activeHeatmap.OnTextInput(sender, e);
            }
            if (activeParameterGrid != null)
            {
                activeParameterGrid.OnTextInput(sender, e);
            }
        }

        /// <summary>
        /// Wired to each heatmap's Selected event, so the heatmap clicked last receives keyboard
        /// and text input.
        /// </summary>
        public void SetActiveKeyEditor(HeatmapView heatmap)
        {
            activeHeatmap = heatmap;
        }
        /// <summary>
        /// Wired to each parameter grid's closeRequested event, so that grid becomes the one
        /// receiving keyboard and text input.
        /// </summary>
        public void SetFocusedListEditor(ParameterGridControl grid)
        {
            activeParameterGrid = grid;
        }

        private void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
            // Forwards window-wide mouse moves to the public MouseMoveHandler, which lets left
            // panel components react outside their own bounds. With no handler assigned, this does
            // nothing.
            MouseMoveHandler?.Invoke(sender, e);
        }

        private void OnWindowMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Forwards window-wide mouse-up events to the public MouseUpHandler, the same way as
            // OnWindowMouseMove. With no handler assigned, this does nothing.
            MouseUpHandler?.Invoke(sender, e);
        }
    }
}
