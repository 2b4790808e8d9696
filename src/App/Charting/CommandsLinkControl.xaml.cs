/*
 * Hosts one chart child control inside a framed, movable item on the content view's canvas, and
 * keeps its position and size both in pixels and as fractions of the canvas. Items are built
 * either from a live control or from JSON, where the layout kind picks which child type to
 * rebuild. Both constructors set the child and kind first, then create the XAML parts and build
 * the header list and menus, then place the item through SetBounds. Every resize goes through
 * UpdateLayoutSize, which sizes the frame and the header and passes the inner size on to the
 * child. For characteristic editors the host also keeps a selectable list of entries whose index
 * is kept in step with the child.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace App.Charting
{
    public sealed partial class ChildControlHost : UserControl, IChartHost
    {

        #region Fields & Properties


        /// <summary>
        /// Header entries for a characteristic editor, one per child entry, tagged with the entry's
        /// index; other kinds leave it empty, and Detach may set it to null.
        /// </summary>
        private ObservableCollection<bmp> items = new ObservableCollection<bmp>();

        /// <summary>
        /// Kind chosen when the item was built; it picks the child type on load and turns on the
        /// characteristic-editor paths.
        /// </summary>
        public LayoutKind ItemKind;

        /// <summary>
        /// When false, the refresh and remove menu items are disabled in AttachChild; the JSON
        /// constructor always sets it to true.
        /// </summary>
        public bool CanEdit = false;

        /// <summary>
        /// Absolute canvas position and size of the child area in pixels, without the frame;
        /// SetBounds and ApplyScale write them and UpdateLayoutSize reads them.
        /// </summary>
        public double SavedLeft = 0;
        public double SavedTop = 0;
        public double SavedWidth = 0;
        public double SavedHeight = 0;


        /// <summary>
        /// The same bounds as fractions of the canvas size; these are what Serialize writes and
        /// what ApplyScale multiplies back into pixels.
        /// </summary>
        private double relativeLeft = 0;
        private double relativeTop = 0;
        private double relativeWidth = 0;
        private double relativeHeight = 0;

        /// <summary>
        /// True when the entry list does not fit, so the title with a drop-down menu button is
        /// shown in its place; OnMenuButtonClick does nothing while it is false.
        /// </summary>
        private bool headerMode = false;
        /// <summary>
        /// Set in AttachChild for the kinds that show a title header; UpdateLayoutSize only builds
        /// the header path when it is true.
        /// </summary>
        private bool hasHeader = false;

        /// <summary>
        /// Read-only flag pushed to a subwindow child on each toggle; it starts as true and is not
        /// read back from the child.
        /// </summary>
        private bool readOnlyState = true;

        /// <summary>
        /// Entry index last applied; SetSelected(true) uses it to mark the matching list entry
        /// again.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// The hosted control; the frame forwards most interface calls to it, and the code casts it
        /// to UIElement to put it in ContentPanel.
        /// </summary>
        public IChartHost ChildControl;

        #endregion


        #region Constructors

        /// <summary>
        /// Wraps a live control at a given pixel position; the control must implement IChartHost,
        /// or the cast throws.
        /// </summary>
        public ChildControlHost(UserControl control, LayoutKind kind, string name, double left, double top, bool canEdit)
        {
            // ChildControl and ItemKind must be set before InitializeControl, because BuildItems
            // and AttachChild read both.
            CanEdit = canEdit;
            ChildControl = (IChartHost)control;
            ItemKind = kind;

            InitializeControl();

            // A sized control gets the frame added around it: 6 + 6 to the width and 15 + 12 to
            // the height, so a 300×200 control gives a 312×227 item.
            if (control.Width > 0 && control.Height > 0)
                SetBounds(left, top, control.Width + 6 + 6, control.Height + 15 + 12);
            else
                SetBounds(left, top, Width - 10, relativeHeight - 10);

            // Uses the first child unit name as the driver key for the tooltip, so the child must
            // report at least one name.
            if (kind == LayoutKind.CharacteristicEditor)
            {
                Characteristic2 driverInfo = MainWindow2.GetTune().blrg(ChildControl.GetChildUnitNames()[0]);

                if (driverInfo != null) TitleText.ToolTip = driverInfo.Description;
            }
        }

        /// <summary>
        /// Rebuilds an item from the JSON that Serialize writes, and from older data that holds
        /// pixel values.
        /// </summary>
        public ChildControlHost(string json)
        {
            var state = JsonSerializer.Deserialize<ItemState>(json, JsonOptions.bbah);

            // Values above 10 are taken as pixels against a 1920×1080 reference and turned into
            // fractions; for example posX 480 and width 960 become 0.25 and 0.5. Serialize writes
            // fractions, so those skip this step.
            if (state.width > 10 && state.height > 10)
            {
                state.posX /= 1920;
                state.posY /= 1080;
                state.width /= 1920;
                state.height /= 1080;
            }

            ItemKind = state.itemType;

            // The fractions stay here even if no content view exists yet; ApplyScale turns them
            // into pixels later because SavedWidth is still 0.
            relativeLeft = state.posX;
            relativeTop = state.posY;
            relativeWidth = state.width;
            relativeHeight = state.height;

            CanEdit = true;

            string tooltip = null;

            // Each kind rebuilds its own child type from the nested child JSON; a parameter
            // browser is made new and ignores that JSON, and an unknown kind throws.
            switch (ItemKind)
            {
                case LayoutKind.SegmentGauge:
                    ChildControl = new GaugeControl2(state.serializedChildControl); break;
                case LayoutKind.Gauge:
                    ChildControl = new GaugeControl(state.serializedChildControl); break;
                case LayoutKind.Parameter:
                    ChildControl = new ParameterControl(state.serializedChildControl); break;
                case LayoutKind.CharacteristicEditor:
                    ChildControl = new CharacteristicEditorView(state.serializedChildControl);
                    // The characteristic editor's tooltip comes from the description of the driver
                    // for its first unit name, when that driver is found.
                    Characteristic2 driverInfo = MainWindow2.GetTune().blrg(ChildControl.GetChildUnitNames()[0]);
                    if (driverInfo != null)
                        tooltip = driverInfo.Description;
                    break;
                case LayoutKind.ParameterGrid:
                    ChildControl = new ParameterGridControl(state.serializedChildControl); break;
                case LayoutKind.Measurement:
                    ChildControl = new MeasurementPanel(state.serializedChildControl); break;
                case LayoutKind.Subwindow:
                    ChildControl = new SubwindowCanvas(state.serializedChildControl, true); break;
                case LayoutKind.ParameterBrowser:
                    ChildControl = new ParameterBrowser(0, false, false); break;
                case LayoutKind.ChartGroup:
                    ChildControl = new ChartGroupPanel(state.serializedChildControl); break;
                case LayoutKind.Wizard:
                    ChildControl = new WizardControl(state.serializedChildControl); break;
                default:
                    throw new ArgumentException("This serialized json can not be parsed to a Command Link Item.");
            }

            // Must come after ChildControl is set, since InitializeControl builds the list and
            // attaches the child.
            InitializeControl();

            // Turns the fractions into pixels using the current canvas size; SetBounds then works
            // the fractions out again from those pixels.
            if (MainWindow2.GetContentView() != null)
            {
                double fl_WidthRef = MainWindow2.GetContentView().ItemCanvas.ActualWidth;
                double fl_HeightRef = MainWindow2.GetContentView().ItemCanvas.ActualHeight;

                SetBounds(state.posX * fl_WidthRef, state.posY * fl_HeightRef, state.width * fl_WidthRef, state.height * fl_HeightRef);
            }

            // A child with exactly one label key gets the workspace text for that key as its
            // tooltip, which replaces the driver description when that text is not empty.
            string[] aliases4Tooltip = ChildControl.GetLabelKeys();
            if (aliases4Tooltip != null && aliases4Tooltip.Length == 1)
            {
                var lit = MainWindow2.GetWorkspace().aizc(aliases4Tooltip[0]);
                if (!string.IsNullOrEmpty(lit))
                    tooltip = lit;
            }

            if (tooltip != null)
                TitleText.ToolTip = tooltip;

        }

        #endregion

        /// <summary>
        /// The frame adds 12 pixels of width to the child's minimum, the same margin
        /// UpdateLayoutSize takes off when it sizes the child.
        /// </summary>
        double IChartHost.GetMinimumWidth()
        {
            return ChildControl.GetMinimumWidth() + 6 + 6;
        }
        /// <summary>
        /// The frame adds 27 pixels of height (15 above, 12 below) to the child's minimum, the same
        /// amount taken off the child's height in UpdateLayoutSize.
        /// </summary>
        double IChartHost.GetMinimumHeight()
        {
            return ChildControl.GetMinimumHeight() + 15 + 12;
        }

        #region IChartHost Interface implementations

        public string GetTitle()
        {
            return ChildControl.GetTitle();
        }
        /// <summary>
        /// Shows the text as typed, not upper-cased as AttachChild shows it, and also hands it to
        /// the child so that Serialize stores it.
        /// </summary>
        public void SetTitle(string title)
        {

            TitleText.Text = title;
            ChildControl.SetTitle(title);

        }




        #endregion

        public ObservableCollection<bmp> GetItems() { return items; }
        public void SetItems(ObservableCollection<bmp> newItems) { items = newItems; }

        /// <summary>
        /// InitializeComponent must run before BuildItems, because BuildItems uses the named XAML
        /// elements such as ItemsList, MenuButton and TitleText.
        /// </summary>
        private void InitializeControl()
        {
            Loaded += OnLoaded;


            InitializeComponent();

            BuildItems();

        }

        /// <summary>
        /// Rebuilds the entry list and the drop-down menu from the child's entries for
        /// characteristic editors, then attaches the child for every kind.
        /// </summary>
        private void BuildItems()
        {
            // Starts from a new collection, so calling it again from Reload does not keep old
            // entries.
            SetItems(new ObservableCollection<bmp>());

            if (ItemKind == LayoutKind.CharacteristicEditor)
            {
                var driver = ChildControl as CharacteristicEditorView;
                var driverData = driver.GetEntries();
                var driverAliases = driverData.Select(x => x.characteristicName).ToArray();

                var driverItems = driver.GetEntries();
                var driverItemNames = driverItems.Select(x => x.itemName).ToArray();


                // Entry i gets Tag i and only the first entry starts selected. A found driver
                // shows its display name plus the target unit, such as "Boost - kPa"; a missing
                // one shows the entry name with "*" and a "(Driver not found)" tooltip.
                if (driverAliases.Length >= 1)
                {
                    for (int i = 0; i < driverAliases.Length; i++)
                    {
                        var driverInfo = MainWindow2.GetTune().blrg(driverAliases[i]);

                        if (driverInfo != null)
                        {

                            string itemTargetUnit = string.IsNullOrWhiteSpace(driver.GetEntries()[i].targetUnitStr) ? string.Empty : " - " + driver.GetEntries()[i].targetUnitStr + "";
                            GetItems().Add(new bmp(driverInfo.DisplayName + itemTargetUnit, driverAliases[i], i, driverInfo.Description, i == 0, false));
                        }
                        else
                        {
                            GetItems().Add(new bmp(driverItemNames[i] + "*", string.Empty, i, driverItemNames[i] + " (Driver not found)", i == 0, true));
                        }

                    }

                    // The list is only bound when there is at least one entry.
                    ItemsList.ItemsSource = GetItems();
                }

                if (driverAliases != null)
                {
                    MenuButton.Visibility = Visibility.Visible;

                    MenuButton.ContextMenu = new ContextMenu
                    {
                        Style = (Style)FindResource("CustomContextMenu1")
                    };

                    // Each menu item's Tag holds its entry index, which OnItemMenuClick passes to
                    // SelectItem. Missing drivers still get a red "*" item, so menu positions
                    // match the entry indexes.
                    for (int i = 0; i < driverAliases.Length; i++)
                    {
                        if (ChildControl.GetLayoutKind() == LayoutKind.CharacteristicEditor)
                        {
                            var alias = ChildControl.GetChildUnitNames()[i];
                            var itemInfo = driverData[i];
                            var driverInfo = MainWindow2.GetTune().blrg(driverAliases[i]);

                            if (driverInfo == null)
                            {
                                var mi = new MenuItem();
                                mi.Header = itemInfo.itemName + "*";
                                mi.Tag = i;
                                mi.Click += OnItemMenuClick;
                                mi.Foreground = Brushes.Red;

                                MenuButton.ContextMenu.Items.Add(mi);
                            }
                            else
                            {
                                string itemTargetUnit = string.IsNullOrWhiteSpace(itemInfo.targetUnitStr) ? string.Empty : " - " + itemInfo.targetUnitStr + "";

                                var headerStr = driverInfo.DisplayName + itemTargetUnit;
                                var mi = new MenuItem();
                                mi.Header = headerStr;
                                mi.Tag = i;
                                mi.Click += OnItemMenuClick;

                                MenuButton.ContextMenu.Items.Add(mi);
                            }
                        }
                        else
                        {
                            var driverInfo = MainWindow2.GetTune().blrg(driverAliases[i]);
                            if (driverInfo != null)
                            {
                                var headerStr = driverInfo.DisplayName;
                                var mi = new MenuItem();
                                mi.Header = headerStr;
                                mi.Tag = i;
                                mi.Click += OnItemMenuClick;

                                MenuButton.ContextMenu.Items.Add(mi);
                            }
                        }

                    }

                    MenuButton.Click += OnMenuButtonClick;

                }


                // Compares the control's width with the space the list needs to choose between
                // showing the list and showing the title with a menu.
                var headerWidth = GetListHeight();
                UpdateHeaderMode(Width, headerWidth);


                // Applies the selection the child already has; notifyChild is false because the
                // child is the source of that index.
                SelectItem(driver.SelectedIndex(), false);
            }

            AttachChild();
        }

        /// <summary>
        /// Sets the header flag, sets menu visibility for the layout's mode, and adds the child to
        /// ContentPanel; with no layout available it returns before any of this, so the child is
        /// not added.
        /// </summary>
        private void AttachChild()
        {
            if (MainWindow2.GetLayout()?.zhn() == null) return;

            var controlType = ChildControl.GetLayoutKind();

            // Only these kinds show a title header; the rest hide the header icon.
            if (controlType == LayoutKind.ChartGroup ||
                controlType == LayoutKind.Wizard ||
                controlType == LayoutKind.ParameterGrid ||
                controlType == LayoutKind.CharacteristicEditor ||
                controlType == LayoutKind.Measurement ||
                controlType == LayoutKind.Subwindow ||
                controlType == LayoutKind.ParameterBrowser)
            {
                hasHeader = true;

            }
            else
            {
                hasHeader = false;
            }

            // In bimd mode the whole item menu is hidden; the mouse and menu handlers below also
            // block editing in this mode.
            if (MainWindow2.GetLayout()?.zhn()?.bimd == true)
            {

                ItemContextMenu.Visibility = Visibility.Collapsed;
            }
            else

            if (MainWindow2.GetLayout()?.zhn()?.IsLayoutPredefined == true)
            {
                RenameMenuItem.Visibility = Visibility.Collapsed;
                ActivateMenuItem.Visibility = Visibility.Collapsed;
                ToggleMenuItem.Visibility = Visibility.Collapsed;

                RefreshMenuItem.Visibility = Visibility.Visible;
                RemoveMenuItem.Visibility = Visibility.Visible;


                if (controlType == LayoutKind.Wizard)
                    RefreshMenuItem.Visibility = Visibility.Collapsed;

                if (CanEdit == false)
                {
                    RefreshMenuItem.IsEnabled = false;
                    RemoveMenuItem.IsEnabled = false;
                }
            }
            else
            {
                if (CanEdit == false)
                {
                    RefreshMenuItem.IsEnabled = false;
                    RemoveMenuItem.IsEnabled = false;
                }


                // Only a subwindow keeps the read-only toggle.
                if (ItemKind != LayoutKind.Subwindow)
                {
                    ToggleMenuItem.Visibility = Visibility.Collapsed;
                }

                // Rename is offered for the same kinds that BeginRename accepts.
                if (controlType == LayoutKind.Measurement ||
                    controlType == LayoutKind.ParameterGrid ||
                    controlType == LayoutKind.ChartGroup ||
                    controlType == LayoutKind.Subwindow ||
                    controlType == LayoutKind.Wizard)
                    RenameMenuItem.Visibility = Visibility.Visible;
                else
                    RenameMenuItem.Visibility = Visibility.Collapsed;

                if (controlType == LayoutKind.Subwindow || controlType == LayoutKind.Wizard)
                    RefreshMenuItem.Visibility = Visibility.Collapsed;

                if (controlType != LayoutKind.Wizard)
                    RemoveMenuItem.Visibility = Visibility.Visible;
            }


            if (hasHeader)
            {
                string ctrlValue = GetTitle();

                // The child's title is shown in upper case, and any title that contains "ALERT" is
                // shown in red.
                if (!string.IsNullOrEmpty(ctrlValue))
                    TitleText.Text = ctrlValue.ToUpper();

                if (TitleText.Text.Contains("ALERT"))
                    TitleText.Foreground = Brushes.Red;

            }
            else
                IconPath.Visibility = Visibility.Collapsed;

            // Checked first so the child is only added once, even if AttachChild runs again
            // through BuildItems.
            if (!ContentPanel.Children.Contains((UIElement)ChildControl))
                ContentPanel.Children.Add((UIElement)ChildControl);
        }

        private void OnItemMenuClick(object sender, RoutedEventArgs e)
        {
            int index = (int)((MenuItem)sender).Tag;
            SelectItem(index, true);
        }

        /// <summary>
        /// Clears every entry's mark, then marks the entry whose Tag equals index. ApplySelection
        /// still runs when no entry matches, for example when the list is empty.
        /// </summary>
        private void SelectItem(int index, bool notifyChild)
        {
            var selected = GetItems().FirstOrDefault(x => x.Tag == index);
            if (selected != null)
            {
                foreach (var item in GetItems())
                {
                    item.Selected = false;
                }

                selected.Selected = true;
            }

            ApplySelection(index, notifyChild);
        }

        /// <summary>
        /// Stores the index for IsCurrentItem, tells the child if asked, and for characteristic
        /// editors rewrites the title; index must be valid for both the child's unit names and its
        /// entries.
        /// </summary>
        private void ApplySelection(int index, bool notifyChild)
        {
            selectedIndex = index;

            if (notifyChild)
                ChildControl.SetSelectedIndex(index);

            if (ItemKind == LayoutKind.CharacteristicEditor)
            {
                var driver = ChildControl as CharacteristicEditorView;

                var alias = ChildControl.GetChildUnitNames()[index];
                var itemInfo = driver.GetEntries()[index];

                var behaviourInfo = MainWindow2.GetTune().blrg(alias);

                if (behaviourInfo != null)
                {
                    // A found driver gives an upper-cased title such as "BOOST - KPA" in the theme
                    // colour; a missing driver gives the entry name with "*" in red.
                    string itemTargetUnit = string.IsNullOrWhiteSpace(itemInfo.targetUnitStr) ? string.Empty : " - " + itemInfo.targetUnitStr + "";

                    TitleText.Text = (behaviourInfo.DisplayName + itemTargetUnit).ToUpper();
                    TitleText.Foreground = ThemeBrushes.ControlBrush;

                    if (!string.IsNullOrEmpty(behaviourInfo.Description))
                        TitleText.ToolTip = behaviourInfo.Description;


                }
                else
                {
                    TitleText.Text = (itemInfo.itemName + "*").ToUpper();
                    TitleText.Foreground = Brushes.Red;

                    TitleText.ToolTip = itemInfo.itemName.ToUpper() + " (Driver not found)";

                }

            }

            // The layout refresh is queued at background priority, so TitleText has measured the
            // new text before UpdateLayoutSize reads its ActualWidth for the header path and menu
            // button.
            Dispatcher.BeginInvoke(new Action(RefreshLayout), DispatcherPriority.Background);
        }

        /// <summary>
        /// The button only works in header mode; it opens the menu and puts the check mark on the
        /// item whose Tag matches the selected entry's Tag, compared as strings.
        /// </summary>
        private void OnMenuButtonClick(object sender, RoutedEventArgs e)
        {
            if (!headerMode) return;

            MainWindow2.GetContentView().BringToFront(this);

            MenuButton.ContextMenu.IsOpen = true;

            if (GetItems().FirstOrDefault(x => x.Selected) != null)
            {
                var selected = GetItems().FirstOrDefault(x => x.Selected).Tag;

                foreach (MenuItem mi in MenuButton.ContextMenu.Items)
                {
                    if (mi.Tag.ToString() == selected.ToString())
                        mi.IsChecked = true;
                    else
                        mi.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Applies the saved bounds again once the element is loaded, because the canvas size may
        /// have been zero when the constructor ran.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (SavedWidth > 0 && SavedHeight > 0)
                SetBounds(SavedLeft, SavedTop, SavedWidth, SavedHeight);

            SetSelected(false);

            // For subwindows only the header texts of these three menu items are changed here.
            if (ItemKind == LayoutKind.Subwindow)
            {
                RenameMenuItem.Header = "DRAG";
                RemoveMenuItem.Header = "LOCK";
                ActivateMenuItem.Header = "DELETE";
            }

        }


        /// <summary>
        /// Deselecting clears the entry marks, uses the focus brush on the frame and cancels any
        /// rename in progress. Selecting marks the entry at selectedIndex again and uses the subtle
        /// brush. The child is told in both cases.
        /// </summary>
        public void SetSelected(bool selected)
        {
            if (selected == false)
            {
                if (GetItems() != null && GetItems().Any())
                {
                    foreach (var item in GetItems())
                    {
                        item.Selected = false;
                    }
                }

                BodyBorder.BorderBrush = ThemeBrushes.FocusBrush;
                InnerBorder.BorderBrush = ThemeBrushes.FocusBrush;
                IconPath.Stroke = ThemeBrushes.FocusBrush;
                IconPath.Fill = ThemeBrushes.FocusBrush;

                EditBox.Visibility = Visibility.Collapsed;
                EditBox.Text = string.Empty;
            }
            else
            {
                if (GetItems() != null && GetItems().Any())
                {
                    foreach (var item in GetItems())
                    {
                        item.Selected = false;
                    }
                }

                var current = GetItems().FirstOrDefault(x => IsCurrentItem(x));

                if (current != null)
                    current.Selected = true;


                BodyBorder.BorderBrush = ThemeBrushes.GetSubtleBrush();
                InnerBorder.BorderBrush = ThemeBrushes.GetSubtleBrush();
                IconPath.Stroke = ThemeBrushes.GetSubtleBrush();
                IconPath.Fill = ThemeBrushes.GetSubtleBrush();
            }

            ChildControl.SetSelected(selected);
        }
        public void SetChildValue(object value) => ChildControl.SetChildValue(value);
        /// <summary>
        /// Builds a path that runs 5 pixels past the given width; a width of 130 gives "M 0,0 5,0 L
        /// 135,0". Invariant formatting keeps a period as the decimal mark, which Geometry.Parse
        /// needs.
        /// </summary>
        private string BuildHeaderPath(double width)
        {
            // Calculate the x position of the right end of the icon
            double iconRightX = width;

            string point2 = $"5,0";
            string point3 = FormattableString.Invariant($"{iconRightX + 5},0");

            // Return the complete data string
            return $"M 0,0 {point2} L {point3}";
        }

        /// <summary>
        /// Adds 12 to the saved size for the outer control, so the body and content panel come out
        /// at exactly the saved size and the child gets 15 less height. For example, 300×200 saved
        /// gives a 312×212 control and a 300×185 child.
        /// </summary>
        private void UpdateLayoutSize()
        {
            Width = SavedWidth + 10 + 2;
            Height = SavedHeight + 10 + 2;

            BodyBorder.Width = ContentPanel.Width = Width - 6 - 6;
            BodyBorder.Height = ContentPanel.Height = Height - 6 - 6;

            if (hasHeader)
            {
                // Only characteristic editors choose again between list and header mode on each
                // resize.
                if (ChildControl.GetLayoutKind() == LayoutKind.CharacteristicEditor)
                {
                    double headerWidth = GetListHeight();
                    UpdateHeaderMode(Width, headerWidth);
                }

                IconPath.Width = Width - 6 - 6;
                // The header line and the menu button follow the measured title width, 50 and 25
                // pixels further right.
                var frampcata = BuildHeaderPath(TitleText.ActualWidth + 50);
                IconPath.Data = Geometry.Parse(frampcata);

                if (headerMode)
                    Canvas.SetLeft(MenuButton, TitleText.ActualWidth + 25);
            }

            ChildControl.SetBounds(0, 0, Width - 6 - 6, Height - 15 - 12);
        }

        /// <summary>
        /// The list is shown when the width is larger than listWidth or there is only one entry;
        /// otherwise the title, icon and menu button take its place and headerMode is set.
        /// </summary>
        private void UpdateHeaderMode(double availableWidth, double listWidth)
        {
            if (availableWidth > listWidth || GetItems().Count == 1)
            {
                ItemsList.Visibility = Visibility.Visible;
                IconPath.Visibility = Visibility.Collapsed;
                TitleText.Visibility = Visibility.Collapsed;
                MenuButton.Visibility = Visibility.Collapsed;
                headerMode = false;

            }
            else
            {
                ItemsList.Visibility = Visibility.Collapsed;
                IconPath.Visibility = Visibility.Visible;
                TitleText.Visibility = Visibility.Visible;
                MenuButton.Visibility = Visibility.Visible;
                headerMode = true;

            }


        }

        /// <summary>
        /// Space the list needs: the sum of item heights plus 22 per item plus 22. Three items 20
        /// high need 60 + 66 + 22 = 148, so a control 120 wide goes into header mode. A null list
        /// gives 0.
        /// </summary>
        private double GetListHeight()
        {
            if (GetItems() == null) return 0;
            return GetItems().Sum(x => x.Height) + GetItems().Count() * 22 + 20 + 2;
        }



        /// <summary>
        /// With force, or before any placement (SavedWidth 0), pixels are worked out as fraction
        /// times scale and raised to the frame minimum; a relativeWidth of 0.25 at scaleX 1600
        /// gives 400. Otherwise the item stays where it is and its fractions are worked out again
        /// from the current pixels.
        /// </summary>
        public void ApplyScale(bool force, double scaleX, double scaleY)
        {
            if (force || SavedWidth == 0)
            {
                SavedLeft = relativeLeft * scaleX;
                SavedTop = relativeTop * scaleY;
                SavedWidth = relativeWidth * scaleX;

                if (SavedWidth < ((IChartHost)this).GetMinimumWidth()) SavedWidth = ((IChartHost)this).GetMinimumWidth();

                SavedHeight = relativeHeight * scaleY;

                if (SavedHeight < ((IChartHost)this).GetMinimumHeight()) SavedHeight = ((IChartHost)this).GetMinimumHeight();

                Canvas.SetLeft(this, SavedLeft);
                Canvas.SetTop(this, SavedTop);

                UpdateLayoutSize();
            }
            else
            {
                relativeLeft = SavedLeft / scaleX;
                relativeTop = SavedTop / scaleY;
                relativeWidth = SavedWidth / scaleX;
                relativeHeight = SavedHeight / scaleY;
            }
        }
        /// <summary>
        /// Raises the size to the frame minimum, stores the pixels, and works out the fractions
        /// from the content view canvas size, so a content view must exist. A left of 480 on a
        /// 1920-wide canvas is stored as 0.25.
        /// </summary>
        public void SetBounds(double left, double top, double width, double height)
        {
            if (width < ((IChartHost)this).GetMinimumWidth()) width = ((IChartHost)this).GetMinimumWidth();
            if (height < ((IChartHost)this).GetMinimumHeight()) height = ((IChartHost)this).GetMinimumHeight();

            SavedLeft = left;
            SavedTop = top;
            SavedWidth = width;
            SavedHeight = height;

            relativeLeft = SavedLeft / MainWindow2.GetContentView().ItemCanvas.ActualWidth;
            relativeTop = SavedTop / MainWindow2.GetContentView().ItemCanvas.ActualHeight;
            relativeWidth = SavedWidth / MainWindow2.GetContentView().ItemCanvas.ActualWidth;
            relativeHeight = SavedHeight / MainWindow2.GetContentView().ItemCanvas.ActualHeight;


            Canvas.SetLeft(this, SavedLeft);
            Canvas.SetTop(this, SavedTop);

            UpdateLayoutSize();
        }

        /// <summary>
        /// Writes only the canvas fractions and the child's own JSON, so a saved layout scales to
        /// any canvas size when loaded again.
        /// </summary>
        public string Serialize()
        {
            var state = new ItemState();
            state.itemType = ItemKind;
            state.posX = relativeLeft;
            state.posY = relativeTop;
            state.width = relativeWidth;
            state.height = relativeHeight;
            state.serializedChildControl = ChildControl.Serialize();

            var iloadgeo = JsonSerializer.Serialize(state, JsonOptions.bbah);

            return iloadgeo;
        }


        public string[] GetLabelKeys() => ChildControl.GetLabelKeys();
        public string[] GetChildUnitNames() => ChildControl.GetChildUnitNames();


        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            FontHelper.bjzh(FontHelper.bjzg(this));
        }

        public LayoutKind GetLayoutKind()
        {
            return ChildControl.GetLayoutKind();
        }

        /// <summary>
        /// Only subwindows react; each click flips the stored flag and pushes it to the child.
        /// </summary>
        private void OnToggleClick(object sender, RoutedEventArgs e)
        {
            if (ItemKind != LayoutKind.Subwindow) return;

            readOnlyState = !readOnlyState;
            ((SubwindowCanvas)ChildControl).ChangeReadOnly(readOnlyState);
        }

        private void OnRenameMenuClick(object sender, RoutedEventArgs e)
        {
            BeginRename();
        }

        private void OnDuplicateMenuClick(object sender, RoutedEventArgs e)
        {
            MainWindow2.GetContentView().DuplicateControl(this);
        }

        /// <summary>
        /// Removes the item from the content view at once, unlike OnRemoveMenuClick, which passes
        /// it to the content view as a pending item.
        /// </summary>
        private void OnDeleteMenuClick(object sender, RoutedEventArgs e)
        {
            MainWindow2.GetContentView().RemoveControl(this, true, true);
        }

        /// <summary>
        /// The menu opens before the bimd check; outside that mode the toggle's check mark is read
        /// from the subwindow.
        /// </summary>
        private void OnOpenButtonClick(object sender, RoutedEventArgs e)
        {
            MainWindow2.GetContentView().BringToFront(this);

            ItemContextMenu.IsOpen = true;

            if (MainWindow2.GetLayout().zhn().bimd) return;

            if (ItemKind == LayoutKind.Subwindow)
                ToggleMenuItem.IsChecked = ((SubwindowCanvas)ChildControl).GetReadOnly();

        }

        public void ForwardKeyDown(object sender, KeyEventArgs e)
        {
            ChildControl.ForwardKeyDown(sender, e);
        }
        public void ForwardTextInput(object sender, TextCompositionEventArgs e)
        {
            ChildControl.ForwardTextInput(sender, e);
        }

        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value)
        {
            ChildControl.ForwardGesture(args, value);
        }

        /// <summary>
        /// Releases the child and unhooks the load, menu button and entry menu handlers. The entry
        /// list is cleared and set to null only when it has entries, so GetItems may return null
        /// afterwards.
        /// </summary>
        public void Detach()
        {
            ChildControl?.Detach();

            if (GetItems() != null && GetItems().Any())
            {
                GetItems().Clear();
                SetItems(null);
            }


            Loaded -= OnLoaded;

            if (MenuButton != null)
            {
                MenuButton.Click -= OnMenuButtonClick;

                var menu = MenuButton.ContextMenu;
                if (menu?.Items != null)
                {
                    foreach (var item in menu.Items)
                    {
                        if (item is MenuItem mi)
                        {
                            mi.Click -= OnItemMenuClick;
                        }
                    }
                }
            }

            DataContext = null;
        }

        /// <summary>
        /// Setting Handled stops the menu from opening in bimd mode.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            MainWindow2.GetContentView().BringToFront(this);

            if (MainWindow2.GetLayout().zhn().bimd)
            {
                e.Handled = true;

                return;
            }

            if (ItemKind == LayoutKind.Subwindow)
                ToggleMenuItem.IsChecked = ((SubwindowCanvas)ChildControl).GetReadOnly();
        }

        /// <summary>
        /// Does nothing on purpose; the host changes selection through SelectItem and
        /// ApplySelection.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
        }

        public HitTester.LayoutMode GetViewMode()
        {
            return ChildControl.GetViewMode();
        }

        /// <summary>
        /// Title clicks are swallowed in bimd or predefined layouts; a double click starts a
        /// rename.
        /// </summary>
        private void OnTitleMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (MainWindow2.GetLayout().zhn().bimd ||
                MainWindow2.GetLayout().zhn().IsLayoutPredefined)
            {
                e.Handled = true; return;
            }

            if (e.ClickCount != 2) return;

            BeginRename();
        }
        /// <summary>
        /// Repeats the mode check because the rename menu item also reaches this path. Only the
        /// renamable kinds open the edit box, which is pre-filled with the current title, made 60
        /// pixels wider than it, and fully selected.
        /// </summary>
        private void BeginRename()
        {
            if (MainWindow2.GetLayout().zhn().bimd ||
                MainWindow2.GetLayout().zhn().IsLayoutPredefined)
                return;

            var controlType = ChildControl.GetLayoutKind();

            if (controlType == LayoutKind.Measurement ||
                controlType == LayoutKind.ParameterGrid ||
                controlType == LayoutKind.ChartGroup ||
                controlType == LayoutKind.Subwindow ||
                controlType == LayoutKind.Wizard)
            {
                EditBox.Text = ChildControl.GetTitle();
                EditBox.Width = TitleText.ActualWidth + 60;
                EditBox.Visibility = Visibility.Visible;
                EditBox.Focus();
                EditBox.SelectAll();
            }
        }

        private void OnEditBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves a non-blank title and rebuilds the header line. UpdateLayout is needed
            // so ActualWidth holds the new title's width before the path is built. Escape cancels
            // without saving.
            if (e.Key == Key.Enter)
            {
                var newText = EditBox.Text;

                if (!string.IsNullOrWhiteSpace(newText)) SetTitle(newText);

                EditBox.Visibility = Visibility.Collapsed;

                TitleText.UpdateLayout();

                var frampcata = BuildHeaderPath(TitleText.ActualWidth + 50);
                IconPath.Data = Geometry.Parse(frampcata);

                EditBox.Text = string.Empty;
            }
            else
                if (e.Key == Key.Escape)
            {
                EditBox.Visibility = Visibility.Collapsed;
                EditBox.Text = string.Empty;
            }
        }
        /// <summary>
        /// Losing focus cancels the edit without saving the typed text.
        /// </summary>
        private void OnEditBoxLostFocus(object sender, RoutedEventArgs e)
        {
            EditBox.Visibility = Visibility.Collapsed;
            EditBox.Text = string.Empty;
        }

        /// <summary>
        /// Clicking an entry already selected does nothing; any other entry is marked and passed on
        /// to the child through ApplySelection.
        /// </summary>
        private void OnItemTextMouseDown(object sender, MouseButtonEventArgs e)
        {
            var tag = (int)((TextBlock)sender).Tag;

            var selected = GetItems().FirstOrDefault(x => x.Tag == tag);
            if (selected != null)
            {
                if (selected.Selected) return;

                foreach (var item in GetItems())

                {
                    item.Selected = false;
                }

                selected.Selected = true;

                ApplySelection(tag, true);
            }
        }

        /// <summary>
        /// The item is not removed here; the content view is only given this item as pending.
        /// </summary>
        private void OnRemoveMenuClick(object sender, RoutedEventArgs e)
        {
            MainWindow2.GetContentView().SetPendingItem(this);
        }

        /// <summary>
        /// After the child reloads, a characteristic editor rebuilds its entries and menu and goes
        /// back to the first entry, which it also passes to the child.
        /// </summary>
        public void Reload(string first = null, string second = null)
        {
            ChildControl.Reload(first, second);

            if (ItemKind == LayoutKind.CharacteristicEditor)
            {
                BuildItems();

                ApplySelection(0, true);
            }
        }

        #region EventHandlers

        private void RefreshLayout() => UpdateLayoutSize();

        /// <summary>
        /// Matches an entry to the stored selection by its Tag, which holds the entry index.
        /// </summary>
        private bool IsCurrentItem(bmp item) => item.Tag == selectedIndex;


        #region Serialization Helpers

        /// <summary>
        /// JSON form of an item; Serialize writes fractions of the canvas, and the JSON constructor
        /// also accepts pixel values against 1920×1080 when width and height are both above 10.
        /// </summary>
        public sealed class ItemState
        {

            private LayoutKind _itemType;

            private double _posX;

            private double _posY;
            private double _width;
            private double _height;

            private string _serializedChildControl;

            public LayoutKind itemType { get { return _itemType; } set { _itemType = value; } }
            public double posX { get { return _posX; } set { _posX = value; } }
            public double posY { get { return _posY; } set { _posY = value; } }
            public double width { get { return _width; } set { _width = value; } }
            public double height { get { return _height; } set { _height = value; } }
            public string serializedChildControl { get { return _serializedChildControl; } set { _serializedChildControl = value; } }


        }

        #endregion

        #endregion
    }
}
