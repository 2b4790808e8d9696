/*
 * Hosts gauge, segment gauge and parameter controls as bordered children on a canvas, lets the
 * user drag them while not read-only, and saves and restores the set as JSON. Every creation path
 * (AddItemOfKind, AddItemWithContent, ReloadItem) ends in AddControl, which wraps the control in a
 * Border with a context menu, adds it to the canvas and _items, and positions it through
 * PlaceItem. Pointer moves with the left button up hit-test the items to pick _hoveredItem and
 * _layoutMode; a left press turns the hovered item into _draggedItem and registers OnDragMove and
 * OnDragMouseUp with the main window, which then move it by incremental offsets until release.
 * _lastPosition is shared state: it is the drag anchor and also the spot where the next added item
 * appears. Serialize stores the name plus one string per item, and the two-argument constructor
 * rebuilds the items from that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.Json;
namespace App.Charting
{
    /// <summary>
    /// Interaktionslogik für SubwindowCanvas.xaml
    /// </summary>
    public sealed partial class SubwindowCanvas : UserControl, IChartHost
    {
        /// <summary>
        /// Returned as the title through IChartHost and written to the JSON state.
        /// </summary>
        private string _name;

        /// <summary>
        /// Lower bound ApplySize clamps the width to.
        /// </summary>
        private double _minWidth = 300;

        /// <summary>
        /// Lower bound ApplySize clamps the height to.
        /// </summary>
        private double _minHeight = 200;

        /// <summary>
        /// Set by AddControl to the item it created most recently.
        /// </summary>
        private SubwindowItem _lastAddedItem = null;

        /// <summary>
        /// Item found under the pointer by the last hit test in OnCanvasMouseMove; may be null, and
        /// a left press copies it into _draggedItem.
        /// </summary>
        private SubwindowItem _hoveredItem = null;

        /// <summary>
        /// Items in insertion order; Serialize writes them in this order, so a restore recreates
        /// them in the same order.
        /// </summary>
        private List<SubwindowItem> _items = new List<SubwindowItem>();

        /// <summary>
        /// Result of the last hit test; None blocks a drag from starting in
        /// OnCanvasMouseLeftButtonDown.
        /// </summary>
        private HitTester.LayoutMode _layoutMode = HitTester.LayoutMode.None;

        /// <summary>
        /// Shared by dragging, where each offset is measured from it, and by AddControl, which
        /// places new items at it.
        /// </summary>
        private Point _lastPosition = new Point(0, 0);

        /// <summary>
        /// Non-null only between a left press over a hit-tested item and the left-button release
        /// that ends the drag.
        /// </summary>
        private SubwindowItem _draggedItem = null;

        /// <summary>
        /// Starts true, so a new canvas has transparent item borders and ignores dragging until
        /// ChangeReadOnly(false) is called.
        /// </summary>
        private bool _readOnly = true;

        /// <summary>
        /// Internal JSON-based serializable class for storing and loading SubwindowCanvas classes to and from the config JSON
        /// </summary>
        public sealed class  SubwindowState
        {
            private string _subwindowName = null;

            /// <summary>
            /// One entry per item, each being the string returned by that item's Serialize, in
            /// _items order.
            /// </summary>
            private string[] _serializedSubwindows = null;

            public string subwindowName 
            {get
                {
                    return _subwindowName;
                }

                set
                {
                    _subwindowName = value;
                }
            }

            public string[] serializedSubwindows 
            {get
                {
                    return _serializedSubwindows;
                }

                set
                {
                    _serializedSubwindows = value;
                }
            }
        }

        /// <summary>
        /// Create a the pixel subwindow
        /// </summary>
        /// <param name="sName">name of the subwindow</param>
        public SubwindowCanvas(string sName)
        {
            _name = sName;

            InitializeComponent();
        }

        /// <summary>
        /// Deserialize the pixelsubwindow
        /// </summary>
        /// <param name="json">json string</param>
        /// <param name="none"></param>
        //Deserialization
        public SubwindowCanvas(string json, bool none)
        {
            // Must run first, since AddItemOfKind below adds borders to the canvas element created
            // by InitializeComponent.
            InitializeComponent();

            var pstorage = JsonSerializer.Deserialize<SubwindowState>(json, JsonOptions.Default);
            _name = pstorage.subwindowName;
            // Each stored string is parsed into a temporary item only to read its name, kind and
            // geometry; a fresh control of that kind is built, then the stored position and size
            // are copied over and applied with PlaceItem.
            foreach (var pbstorage in pstorage.serializedSubwindows)
            {
                SubwindowItem pbs = new SubwindowItem(pbstorage);
                SubwindowItem newpb = AddItemOfKind(pbs.Name, pbs.Kind);
                newpb.X = pbs.X;
                newpb.Y = pbs.Y;
                newpb.Width = pbs.Width;
                newpb.Height = pbs.Height;
                PlaceItem(newpb);
            }
        }

        //Getters and setters
        #region IChartHost
        public double GetMinimumHeight() => GetMinHeight();
        public double GetMinimumWidth() => GetMinWidth();
        public LayoutKind GetLayoutKind() => GetDisplayMode();
        public string GetTitle() => GetWindowName();
        public void SetTitle(string title) => SetWindowName(title);
        public void SetBounds(double left, double top, double width, double height) => ApplySize(left, top, width, height);
        public void SetChildValue(object value) => NotifyContent(value);
        public string[] GetChildUnitNames() => GetAliases();
        public string[] GetLabelKeys() => GetNames();
        public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
        public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
        public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => OnZoomChanged((MathHelper.AdjustAction)args, value);
        public void Detach() => ClearAll();
        public void SetSelectedIndex(int index) => OnIndexChanged(index);
        public void SetSelected(bool selected) => OnEnabledChanged(selected);
        public HitTester.LayoutMode GetViewMode() => GetLayoutMode();
        public void Reload(string first, string second) => UpdateItemTexts(first, second);
        #endregion

        /// <summary>
        /// Always reports Subwindow, whatever items are hosted.
        /// </summary>
        public LayoutKind GetDisplayMode()
        {
            return LayoutKind.Subwindow;
        }

        /// <summary>
        /// The canvas offers no child unit names and returns null.
        /// </summary>
        public string[] GetAliases()
        {
            return null;
        }

        /// <summary>
        /// The canvas offers no label keys and returns null.
        /// </summary>
        public string[] GetNames()
        {
            return null;
        }

        public double GetMinHeight()
        {
            return _minHeight;
        }

        public double GetMinWidth()
        {
            return _minWidth;
        }

        public string GetWindowName()
        {
            return _name;
        }

        public void SetWindowName(string value)
        {
            _name = value;
        }

        public bool GetReadOnly()
        {
            return _readOnly;
        }

        private void SetReadOnly(bool v)
        {
            _readOnly = v;
        }

        public List<SubwindowItem> GetItems()
        {
            return _items;
        }

        /// <summary>
        /// The value is ignored.
        /// </summary>
        public void NotifyContent(object _)
        {
        }

        /// <summary>
        /// Updates the size of the subwindow, keeping at least its minimum size.
        /// </summary>
        /// <param name="width">new with</param>
        /// <param name="height">new height</param>
        public void ApplySize(double x, double y, double width, double height)
        {
            // Only the size is applied; x and y are ignored. With the default minimums, a request
            // of 250 by 150 becomes 300 by 200.
            if (width < _minWidth)
            {
                width = _minWidth;
            }
            if (height < _minHeight)
            {
                height = _minHeight;
            }
            this.Width = width;
            this.Height = height;

            // The backdrop and selection rectangles are resized together with the control so they
            // keep covering the full area.
            backdropRect.Width = width;
            backdropRect.Height = height;

            selectionRect.Width = width;
            selectionRect.Height = height;
        }

        //Serialization
        public string Serialize()
        {
            SubwindowState pstorage = new SubwindowState();
            pstorage.subwindowName = _name;

            // If any item's Serialize throws, the error is logged and the whole result is an empty
            // string rather than a partial list.
            try
            {
                List<string> serializedSubwindows = new List<string>();
                for (int i = 0; i < _items.Count; i++)
                {
                    serializedSubwindows.Add(_items[i].Serialize());
                }
                pstorage.serializedSubwindows = serializedSubwindows.ToArray();
            }
            catch (Exception e)
            {
                ErrorLog.ErrorLogger.Log(e, StringTable.Get(2071429272));
                return string.Empty;
            }

            return JsonSerializer.Serialize(pstorage, JsonOptions.Default);

        }

        private void UpdateReadOnlyAppearance()
        {
            if (GetReadOnly())
            {
                // Removing and re-adding puts selectionRect last among the canvas children, so it
                // is drawn above every item while read-only.
                canvas.Children.Remove(selectionRect);
                canvas.Children.Add(selectionRect);
                foreach (var pb in _items)
                {
                    pb.Border.BorderBrush = Brushes.Transparent;
                }
            }
            else
            {
                canvas.Children.Remove(selectionRect);
                // Reinserted at index 1, right after the first child, so the items added later are
                // drawn above it while editing; item borders then show the theme border color.
                canvas.Children.Insert(1, selectionRect);
                foreach (var pb in _items)
                {
                    pb.Border.BorderBrush = ThemeBrushes.BorderColor;
                }
            }
        }

        /// <summary>
        /// Both steps are needed: the flag gates dragging, and the appearance update moves the
        /// selection rectangle and recolors the borders.
        /// </summary>
        public void ChangeReadOnly(bool v)
        {
            SetReadOnly(v);
            UpdateReadOnlyAppearance();
        }

        private void OnDragMove(object sender, MouseEventArgs e)
        {
            // The offset is measured from the previous position; it is only used when not
            // read-only and the left button is held.
            var position = e.MouseDevice.GetPosition(canvas);
            var offset = position - _lastPosition;
            if (GetReadOnly() == true)
            {
                return;
            }
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                // Updating the anchor on every move makes each offset incremental: moving from
                // (10,10) to (14,12) shifts the item by (4,2), and the next move is measured from
                // (14,12).
                _lastPosition = position;
                if (_draggedItem == null)
                {
                    return;
                }
                HitTester.Move(offset, _layoutMode, _draggedItem);
            }
        }

        private void OnDragMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                if (_draggedItem == null)
                {
                    return;
                }
                if (GetReadOnly() == true)
                {
                    return;
                }
                // The remaining offset since the last move event is applied before the drag ends,
                // so the item finishes exactly under the release point.
                var position = e.MouseDevice.GetPosition(canvas);
                var offset = position - _lastPosition;
                _lastPosition = position;
                HitTester.Move(offset, _layoutMode, _draggedItem);
                _draggedItem = null;
                return;
            }
            if (e.ChangedButton == MouseButton.Right)
            {
                // A right click records its position, so an item added afterwards through
                // AddControl appears where the right click happened.
                _lastPosition = e.MouseDevice.GetPosition(canvas);
            }
        }

        private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The host control is activated on every left press, even in read-only mode.
            UiHelper.ActivateControl((Control)UiHelper.FindHostControl(this));
            if (_layoutMode == HitTester.LayoutMode.None || GetReadOnly() == true)
            {
                return;
            }
            // The drag target is whatever the last hover hit test found. The drag handlers are
            // handed to the main window through SetSplitterHandlers, and ClearAll sets them to
            // null again.
            _draggedItem = _hoveredItem;
            _lastPosition = e.MouseDevice.GetPosition(canvas);
            MainWindow2.GetInstance().SetSplitterHandlers(OnDragMove, OnDragMouseUp);
        }

        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            // Hit testing runs only while the left button is up, so the layout mode and hovered
            // item stay fixed for the whole drag.
            if (e.MouseDevice.LeftButton == MouseButtonState.Released && GetReadOnly() == false)
            {
                var position = e.MouseDevice.GetPosition(canvas);
                _layoutMode = HitTester.HitTest(_items, position, out _hoveredItem);
                Cursor = HitTester.GetCursor(_layoutMode);
            }
        }


        private void PlaceItem(SubwindowItem item)
        {
            // The hosted control is sized to the item's size inside its border, and the border is
            // positioned with the Canvas attached properties.
            item.Control.ApplySize(0, 0, item.Width, item.Height);
            Canvas.SetLeft(item.Border, item.X);
            Canvas.SetTop(item.Border, item.Y);
        }

        /// <summary>
        /// Create the border and add the basic context menu functions
        /// </summary>
        /// <param name="control">usercontroll for abox window. Remember to initialize!</param>
        /// <returns></returns>
        private Border CreateBorder(UserControl control)
        {
            Border border = new Border();
            border.BorderThickness = new Thickness(1);
            border.Child = control;
            // The initial border color matches what UpdateReadOnlyAppearance would set for the
            // current mode.
            if (GetReadOnly())
            {
                border.BorderBrush = Brushes.Transparent;
            }
            else
            {
                border.BorderBrush = ThemeBrushes.BorderColor;
            }

            //Adding basic context menu functions
            var cm1 = new MenuItem { Header = StringTable.Get(2071429211) };

            // The menu items get their Tag later in AddControl, because the item they refer to
            // does not exist yet.
            cm1.Click += OnReloadItemClick;
            cm1.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(StringTable.Get(2071429196))) };
            var cm2 = new MenuItem { Header = StringTable.Get(2071429140) };
            cm2.Click += OnDeleteItemClick;
            cm2.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(StringTable.Get(2071429844))) };
            border.ContextMenu = new ContextMenu();
            border.ContextMenu.Style = (Style)FindResource(StringTable.Get(2071430540));
            border.ContextMenu.Items.Add(cm1);
            border.ContextMenu.Items.Add(cm2);
            return border;
        }

        /// <summary>
        /// Add the usercontrol to the subwindow container and link the constructed datacontainer to the usercontrol
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private SubwindowItem AddControl(IChartHost icontrol)
        {
            // The cast requires every IChartHost passed in to also be a UserControl.
            UserControl control = (UserControl)icontrol;

            icontrol.ClearAll();
            var border = CreateBorder(control);
                
            canvas.Children.Add(border);
            // The new item starts at _lastPosition with the control's current Width and Height;
            // callers that restore geometry overwrite these and call PlaceItem again.
            var pb = new SubwindowItem(icontrol, border, _lastPosition.X, _lastPosition.Y, control.Width, control.Height);
            _items.Add(pb);
            _lastAddedItem = pb;
            PlaceItem(pb);

            // Tagging each menu item with the item lets the reload and delete handlers find which
            // item was clicked.
            foreach (MenuItem mi in border.ContextMenu.Items)
            {
                mi.Tag = pb;
            }
            return pb;
        }


        /// <summary>
        /// Context menu item action to recreate the selected usercontrol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReloadItemClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The item is recovered from the clicked menu item's Tag set in AddControl.
                var pb = (SubwindowItem)((MenuItem)e.OriginalSource).Tag;
                // Only these three kinds are recreated; for any other kind the click does nothing.
                if (pb.Kind == LayoutKind.SegmentGauge || pb.Kind == LayoutKind.Gauge || pb.Kind == LayoutKind.Parameter)
                {
                    // The replacement is created first, and the original is removed only when a
                    // replacement exists, so a failed reload leaves the original in place.
                    if (ReloadItem(pb) != null)
                    {
                        RemoveItem(pb);
                    }
                }
            }
            catch (Exception excep)
            {
                ErrorLog.ErrorLogger.Log(excep, StringTable.Get(2071429182));
            }
        }

        private void RemoveItem(SubwindowItem ip)
        {
            // Removes both the visual border and the list entry, so the item is neither drawn nor
            // serialized afterwards.
            canvas.Children.Remove(ip.Border);
            _items.Remove(ip);
        }

        /// <summary>
        /// Context menu item action to delete the selected usercontrol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteItemClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var pb = (SubwindowItem)((MenuItem)e.OriginalSource).Tag;
                this.RemoveItem(pb);
                MainWindow2.GetInstance().RefreshLayoutView();
            }
            catch (Exception excep)
            {
                ErrorLog.ErrorLogger.Log(excep, StringTable.Get(2071429613));
            }
        }

        /// <summary>
        /// Creates a new usercontrol using the objects interface.
        /// </summary>
        /// <param name="pbs">current pixelbase data</param>
        /// <returns></returns>
        public SubwindowItem ReloadItem(SubwindowItem pbs)
        {
            // The existing control is passed in with a null name; a null result means nothing is
            // added.
            var x = UiHelper.CreateControl(pbs.Kind, pbs.Control, null);
            if (x == null)
            {
                return null;
            }
            ApplyTransparentBackground(x);
            // AddControl places the replacement at _lastPosition with the control's own size, so
            // the original's geometry is copied over and applied again.
            var item = AddControl(x);
            item.X = pbs.X;
            item.Y = pbs.Y;
            item.Width = pbs.Width;
            item.Height = pbs.Height;
            PlaceItem(item);
            return item;
        }

        private void ApplyTransparentBackground(IChartHost icontrol)
        {
            // Each cast matches the concrete control type of its kind; other kinds are left
            // unchanged.
            switch (icontrol.GetDisplayMode())
            {
                case LayoutKind.SegmentGauge:
                    {
                        var cb = (GaugeControl2)icontrol;
                        cb.RootCanvas.Background = Brushes.Transparent;
                        break;
                    }
                case LayoutKind.Gauge:
                    {
                        var l = (GaugeControl)icontrol;
                        l.gaugeCanvas.Background = Brushes.Transparent;
                        break;
                    }
                case LayoutKind.Parameter:
                    {
                        var ico = (ParameterControl)icontrol;
                        ico.RootGrid.Background = Brushes.Transparent;
                        break;
                    }
            }
        }

        public SubwindowItem AddItemOfKind(string sName, LayoutKind kind)
        {
            // Constructs the control directly from the name; for any other kind nothing is added
            // and null is returned.
            switch (kind)
            {
                case LayoutKind.SegmentGauge:
                    var cb = new GaugeControl2(sName);
                    cb.RootCanvas.Background = Brushes.Transparent;
                    return AddControl(cb);
                case LayoutKind.Gauge:
                    var l = new GaugeControl(sName);
                    l.gaugeCanvas.Background = Brushes.Transparent;
                    return AddControl(l);
                case LayoutKind.Parameter:
                    var ico = new ParameterControl(sName);
                    ico.RootGrid.Background = Brushes.Transparent;
                    return AddControl(ico);
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Creates a new usercontrol of the given kind using the given name
        /// </summary>
        /// <param name="kind">kind of the usercontrol</param>
        /// <param name="sName">name used for the usercontrol</param>
        /// <returns></returns>
        public SubwindowItem AddItemWithContent(LayoutKind kind, string sName)
        {
            // Creates the control through UiHelper with no existing control, then clears the
            // background the same way ReloadItem does.
            var x = UiHelper.CreateControl(kind, null, sName);
            if (x == null)
            {
                return null;
            }
            ApplyTransparentBackground(x);
            return AddControl(x);
        }

        //Handler for button click
        private void OnAddGaugeClick( object? sender, RoutedEventArgs e)
        {
            // The new gauge gets an empty name; the layout view is refreshed even if no item was
            // created.
            var pb = AddItemWithContent(LayoutKind.Gauge, string.Empty);
            MainWindow2.GetInstance().RefreshLayoutView();
        }

        private void OnAddSegmentGaugeClick(object? sender, RoutedEventArgs e)
        {
            var pb = AddItemWithContent(LayoutKind.SegmentGauge, string.Empty);
            MainWindow2.GetInstance().RefreshLayoutView();
        }

        private void OnAddParameterClick(object? sender, RoutedEventArgs e)
        {
            var pb = AddItemWithContent(LayoutKind.Parameter, string.Empty);
            MainWindow2.GetInstance().RefreshLayoutView();
        }

        /// <summary>
        /// Handle keyboard inputs last specified for pixelsubwindow to the selected element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        ///  Handle text inputs last specified for pixelsubwindow to the selected element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        public void OnZoomChanged(MathHelper.AdjustAction ikey, double changeValue)
        {
        }

        public void ClearAll()
        {
            // Calls ClearAll on every hosted control, skipping items without one; the items
            // themselves stay in _items and on the canvas.
            if (_items != null && _items.Any())
            {
                foreach (var pbs in _items)
                {
                    if (pbs.Control == null)
                    {
                        continue;
                    }
                    pbs.Control.ClearAll();
                }
            }
            // Passing nulls unregisters the drag handlers that OnCanvasMouseLeftButtonDown gave to
            // the main window.
            MainWindow2.GetInstance().SetSplitterHandlers(null, null);
            this.DataContext = null;
        }

        public void OnIndexChanged(int index)
        {
        }

        public void OnEnabledChanged(bool enabled)
        {
        }

        /// <summary>
        /// Always returns None, independent of the _layoutMode field used for dragging.
        /// </summary>
        public HitTester.LayoutMode GetLayoutMode()
        {
            return HitTester.LayoutMode.None;
        }

        public void UpdateItemTexts(string first = null, string second = null)
        {
            // Both strings, null by default, are forwarded unchanged to every hosted control.
            foreach (var pb in _items)
            {
                pb.Control.UpdateItemTexts(first, second);
            }
        }
    }
}
