/*
 * Code-behind for a WPF user control that shows a page of movable widgets on a canvas, tracks
 * which one is selected, and drives a context toolbar for that selection. Each widget is wrapped
 * in a ChildControlHost that lives both in ItemCanvas.Children and in the current page of
 * MainWindow2.GetLayout(), and adding, removing and raising a widget update both and move the
 * selection. Pointer handlers run a hover, press, drag and release cycle through HitTester,
 * sharing hitMode, hoveredControl, draggedControl and lastMousePosition. The last pointer position
 * also decides where new widgets appear. Toolbar buttons forward gestures or mode changes to the
 * selected widget, and RefreshContextState re-derives the visible panels and toggle states after
 * each change, while data updates are posted to the UI context and fanned out to the page's
 * widgets by LayoutKind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace App.Charting
{
	public sealed partial class LayoutCanvasControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Starts true so the first tab-group selection change after creation is swallowed by
		/// OnTabGroupSelectionChanged; only later changes switch the layout's group.
		/// </summary>
		private bool ignoreNextTabSelection = true;

		/// <summary>
		/// Result of the last hover hit test in OnCanvasMouseMove; a mouse press starts a drag only
		/// when it is not None, and the drag applies it as move or resize.
		/// </summary>
		private HitTester.LayoutMode hitMode;

		/// <summary>
		/// Backing field for the selected widget; at most one host is selected, and every code path
		/// that replaces it first calls SetSelected(false) on the old one.
		/// </summary>
		private ChildControlHost activeControl;

		/// <summary>
		/// Set on mouse press from hoveredControl and cleared on left release; mouse moves with the
		/// left button down drag only this host.
		/// </summary>
		private ChildControlHost draggedControl;

		/// <summary>
		/// Host under the pointer as reported by HitTester.HitTest on the last hover move; it is
		/// the one raised and dragged on the next press.
		/// </summary>
		private ChildControlHost hoveredControl;

		/// <summary>
		/// The one unregistered preview host shown by OpenEditorFor; it sits on the canvas but not
		/// on the page, and RemoveEditorPopup takes it off again.
		/// </summary>
		private ChildControlHost editorPopup;

		/// <summary>
		/// Holds the original host only while DuplicateControl builds its copy, so an OpenEditorFor
		/// call in that window sizes the preview to the original's saved bounds.
		/// </summary>
		private ChildControlHost pendingDuplicate;

		/// <summary>
		/// Canvas coordinates of the last press, drag step or right-button release; AddControl
		/// places new hosts here, so a widget added from the context menu appears where the right
		/// click was.
		/// </summary>
		private Point lastMousePosition;

		private LayoutGroupKind selectedTabGroup;

		/// <summary>
		/// Public read, private write; the setter alone does not change selection visuals or the
		/// toolbar, so callers pair it with SetSelected and RefreshContextState.
		/// </summary>
		public ChildControlHost currentlyActiveControl
		{
			get
			{
				return activeControl;
			}
			private set
			{
				activeControl = value;
			}
		}

		public LayoutGroupKind SelectedTabGroup
		{
			get
			{
				return selectedTabGroup;
			}
			set
			{
				// Stores the value and raises PropertyChanged so the bound tab-group selector
				// updates.
				selectedTabGroup = value;
				OnPropertyChanged(Localizer.GetString(2071433114));
			}
		}

		/// <summary>
		/// Builds a new dictionary on each read from the LayoutGroupKind descriptions in the tune's
		/// language; ordering by the constant 0 is a stable sort, so the enumeration order is kept.
		/// </summary>
		public Dictionary<Enum, string> TabGroups => EnumDescriptions.GetDescriptions<LayoutGroupKind>(MainWindow2.GetTune().Language).OrderBy((KeyValuePair<Enum, string> pair) => 0).ToDictionary(pair => pair.Key, pair => pair.Value);

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public LayoutCanvasControl()
		{
			// Icons are loaded after InitializeComponent because InitializeIcons sets properties
			// of named XAML elements.
			InitializeComponent();
			InitializeIcons();
			Loaded += OnLoaded;
			// Paste is enabled at construction when another canvas already left an item to paste
			// in MainWindow2.
			PasteMenuItem.IsEnabled = MainWindow2.GetSelectedItem() != null;
			// The control is its own data context, which is what lets XAML bind to TabGroups and
			// SelectedTabGroup.
			DataContext = this;
			if (MainWindow2.GetLayout() != null)
			{
				// Without a layout the tab group keeps its default value.
				SelectedTabGroup = MainWindow2.GetLayout().GetTabGroup();
			}
		}

		/// <summary>
		/// Clears the selection and collapses the context toolbar panels; with nothing selected it
		/// only refreshes the toolbar.
		/// </summary>
		public void DeselectControl()
		{
			ChildControlHost host = currentlyActiveControl;
			if (host != null)
			{
				host.SetSelected(false);
			}
			currentlyActiveControl = null;
			RefreshContextState();
		}

		/// <summary>
		/// Applies theme-dependent images: an optional background picture and the two value-button
		/// icons, whose relative URIs are a theme folder path plus fixed file names.
		/// </summary>
		public void InitializeIcons()
		{
			// When no theme URI is given the canvas background fill stays as it is.
			if (ThemeBrushes.GetThemeUri() != null)
			{
				ImageBrush brush = new ImageBrush();
				brush.Stretch = Stretch.UniformToFill;
				brush.ImageSource = new BitmapImage(ThemeBrushes.GetThemeUri());
				CanvasBackground.Fill = brush;
			}
			// The folder path is a format string filled with the current theme, so each theme
			// supplies its own copy of the icons.
			string text = string.Format(Localizer.GetString(2071433101), ThemeBrushes.GetCurrentTheme());
			SetValueImage.Source = new BitmapImage(new Uri(text + Localizer.GetString(2071433129), UriKind.Relative));
			AddValueImage.Source = new BitmapImage(new Uri(text + Localizer.GetString(2071433042), UriKind.Relative));
			RefreshContextState();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// The canvas size is pushed to the layout once loading has set ItemCanvas.Width and
			// Height.
			UpdateCanvasSize();
		}

		/// <summary>
		/// Detaches and removes the preview host, if any; calling it again does nothing.
		/// </summary>
		public void RemoveEditorPopup()
		{
			if (editorPopup != null)
			{
				editorPopup.Detach();
				ItemCanvas.Children.Remove(editorPopup);
				editorPopup = null;
			}
		}

		/// <summary>
		/// Replaces any previous preview with a new one at lastMousePosition, passing
		/// suppressRegistration true so the preview is not put on the page, not selected and does
		/// not mark the layout as changed.
		/// </summary>
		public void OpenEditorFor(IChartHost host)
		{
			RemoveEditorPopup();
			editorPopup = AddControl((UserControl)host, host.GetTitle(), host.GetKind(), false, true);
			if (pendingDuplicate != null)
			{
				editorPopup.SetBounds(pendingDuplicate.SavedLeft, pendingDuplicate.SavedTop, pendingDuplicate.SavedWidth, pendingDuplicate.SavedHeight);
			}
		}

		private void OnOperationValueTextChanged(object sender, TextChangedEventArgs e)
		{
			// Hands the edit to DecimalFormatter so the value box only keeps numeric input.
			DecimalFormatter.FilterInput((TextBox)sender, e);
		}

		/// <summary>
		/// Detaches the host, then, when a page is open, removes it from the page and the canvas
		/// and clears the selection if it was selected; the flags ask MainWindow2 to rebuild the
		/// layout view and the logging channels afterwards.
		/// </summary>
		public void RemoveControl(ChildControlHost host, bool refreshView, bool refreshChannels)
		{
			if (host != null)
			{
				host.Detach();
			}
			// Without a current page the method returns after Detach, leaving the canvas
			// untouched.
			if (MainWindow2.GetLayout().GetCurrentPage() == null)
			{
				return;
			}
			if (host == currentlyActiveControl)
			{
				currentlyActiveControl = null;
				RefreshContextState();
			}
			MainWindow2.GetLayout().GetCurrentPage().RemoveItem(host);
			ItemCanvas.Children.Remove(host);
			if (refreshView)
			{
				MainWindow2.GetInstance().RefreshLayoutView();
			}
			if (refreshChannels)
			{
				MainWindow2.GetInstance().RefreshLoggingChannels();
			}
		}

		/// <summary>
		/// Raises a host above its siblings and selects it; null, a missing page or a host not on
		/// the canvas leave everything unchanged.
		/// </summary>
		public void BringToFront(ChildControlHost host)
		{
			if (host == null)
			{
				return;
			}
			if (MainWindow2.GetLayout().GetCurrentPage() == null)
			{
				return;
			}
			if (ItemCanvas.Children.Contains(host))
			{
				ItemCanvas.Children.Remove(host);
				// Re-inserting at the end of Children draws the host last, on top of siblings with
				// the same z-index.
				ItemCanvas.Children.Insert(ItemCanvas.Children.Count, host);
				MainWindow2.GetLayout().GetCurrentPage().PlaceItem(host);
				// Re-raising the already selected host skips the selection swap and the toolbar
				// refresh.
				if (currentlyActiveControl != host)
				{
					if (currentlyActiveControl != null)
					{
						currentlyActiveControl.SetSelected(false);
					}
					currentlyActiveControl = host;
					currentlyActiveControl.SetSelected(true);
					RefreshContextState();
				}
			}
		}

		/// <summary>
		/// A press only starts a drag when the previous hover hit test found a move or resize zone;
		/// the position becomes the origin of the first drag delta.
		/// </summary>
		private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (hitMode != HitTester.LayoutMode.None)
			{
				BringToFront(hoveredControl);
				draggedControl = hoveredControl;
				lastMousePosition = e.MouseDevice.GetPosition(ItemCanvas);
			}
		}

		/// <summary>
		/// Without the left button, or on a predefined page, a move only hit-tests and sets the
		/// cursor; with the left button on an editable page it drags draggedControl by the delta
		/// since the last position.
		/// </summary>
		private void OnCanvasMouseMove(object sender, MouseEventArgs e)
		{
			// No page or a locked page ignores the pointer entirely, so the cursor and hover state
			// keep their last values.
			if (MainWindow2.GetLayout().GetCurrentPage() == null || MainWindow2.GetLayout().GetCurrentPage().IsLocked)
			{
				return;
			}
			Point point = e.MouseDevice.GetPosition(ItemCanvas);
			// Delta from the previous position, e.g. a move from (100,50) to (108,47) gives (8,-3)
			// and is applied to the dragged host as one step.
			Vector delta = point - lastMousePosition;
			if (e.MouseDevice.LeftButton != MouseButtonState.Pressed || MainWindow2.GetLayout().GetCurrentPage().IsLayoutPredefined)
			{
				hitMode = HitTester.HitTest(MainWindow2.GetLayout().GetCurrentPage().GetItems(), point, out hoveredControl);
				if (hitMode == HitTester.LayoutMode.None)
				{
					// Outside any move or resize zone the cursor is chosen by the kind of the
					// widget under the pointer, or the plain cursor over empty canvas.
					ChildControlHost hovered = HitTester.FindControlAt(point, MainWindow2.GetLayout().GetCurrentPage().GetItems(), null);
					if (hovered != null)
					{
						base.Cursor = HitTester.GetCursor(hovered.ChildControl.GetKind());
					}
					else
					{
						base.Cursor = HitTester.GetCursor(HitTester.LayoutMode.None);
					}
				}
				else
				{
					base.Cursor = HitTester.GetCursor(hitMode);
				}
			}
			else
			{
				// Updated before ApplyDrag so the next delta is measured from this point and steps
				// don't add up twice.
				lastMousePosition = point;
				if (draggedControl != null)
				{
					HitTester.ApplyDrag(point, delta, hitMode, draggedControl, MainWindow2.GetLayout().GetCurrentPage().GetItems());
					if (hitMode == HitTester.LayoutMode.Move)
					{
						// While moving, the host under the pointer other than the dragged one is
						// looked up so the status bar can report the overlap of the two regions;
						// with none it hides.
						ChildControlHost target = HitTester.FindControlAt(point, MainWindow2.GetLayout().GetCurrentPage().GetItems(), draggedControl);
						if (target != null)
						{
							StatusBar.ShowForRegions(draggedControl, target);
						}
						else
						{
							StatusBar.Hide();
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a host for the given widget at lastMousePosition and puts it on the canvas;
		/// unless suppressRegistration is true it is also placed on the page, selected and the
		/// layout is marked changed.
		/// </summary>
		public ChildControlHost AddControl(UserControl control, string title, LayoutKind kind, bool allowResize, bool suppressRegistration)
		{
			ChildControlHost host = new ChildControlHost(control, kind, title, lastMousePosition.X, lastMousePosition.Y, allowResize);
			ItemCanvas.Children.Add(host);
			if (!suppressRegistration)
			{
				MainWindow2.GetLayout().GetCurrentPage().PlaceItem(host, true);
				if (currentlyActiveControl != null)
				{
					currentlyActiveControl.SetSelected(false);
				}
				currentlyActiveControl = host;
				currentlyActiveControl.SetSelected(true);
				RefreshContextState();
				MainWindow2.GetDataLogger().MarkLayoutChanged(false);
			}
			return host;
		}

		/// <summary>
		/// Like AddControl for an already built host; it always registers, selects and marks the
		/// layout changed, and expects a current page.
		/// </summary>
		public ChildControlHost AddExistingControl(ChildControlHost host)
		{
			ItemCanvas.Children.Add(host);
			MainWindow2.GetLayout().GetCurrentPage().PlaceItem(host, true);
			if (currentlyActiveControl != null)
			{
				currentlyActiveControl.SetSelected(false);
			}
			currentlyActiveControl = host;
			currentlyActiveControl.SetSelected(true);
			RefreshContextState();
			MainWindow2.GetDataLogger().MarkLayoutChanged(false);
			return host;
		}

		/// <summary>
		/// Registers the chart host as a normal page widget, unlike the preview path in
		/// OpenEditorFor.
		/// </summary>
		private ChildControlHost AddChartHost(IChartHost host, bool allowResize)
		{
			return AddControl((UserControl)host, host.GetTitle(), host.GetKind(), allowResize, false);
		}

		/// <summary>
		/// Replaces a widget with a fresh one of the same kind built from the original's control,
		/// keeping its saved position and size; if nothing is created the original stays as it was.
		/// </summary>
		public void DuplicateControl(ChildControlHost host)
		{
			// Set to the saved top-left so AddControl creates the replacement where the original
			// was before SetBounds applies the full rectangle.
			lastMousePosition = new Point(host.SavedLeft, host.SavedTop);
			pendingDuplicate = host;
			IChartHost copy = FontHelper.CreateControl(pendingDuplicate.ItemKind, host.ChildControl, null);
			if (copy != null)
			{
				// The copy was built from the original's settings; the original is detached
				// before it is removed.
				pendingDuplicate.Detach();
				pendingDuplicate = null;
			}
			else
			{
				pendingDuplicate = null;
				return;
			}
			// The original is removed without refreshing the view or logging channels; the single
			// MarkLayoutChanged(true) below reports the whole replacement.
			RemoveControl(host, false, false);
			// Example: an original saved at left 40, top 30, width 300, height 200 yields a new
			// resizable host with those same four values.
			AddChartHost(copy, true).SetBounds(host.SavedLeft, host.SavedTop, host.SavedWidth, host.SavedHeight);
			MainWindow2.GetDataLogger().MarkLayoutChanged(true);
		}

		/// <summary>
		/// Stores the host in MainWindow2 as the item to paste and enables the Paste menu entry.
		/// </summary>
		public void SetPendingItem(ChildControlHost host)
		{
			MainWindow2.SetSelectedItem(host);
			PasteMenuItem.IsEnabled = true;
		}

		/// <summary>
		/// Builds a new host from the serialized form of the stored item, adds it at
		/// lastMousePosition, then clears the stored item so each Paste is used once.
		/// </summary>
		public void PasteControl()
		{
			if (MainWindow2.GetSelectedItem() != null)
			{
				ChildControlHost host = new ChildControlHost(MainWindow2.GetSelectedItem().Serialize());
				AddExistingControl(host);
				MainWindow2.SetSelectedItem(null);
				PasteMenuItem.IsEnabled = false;
			}
		}

		/// <summary>
		/// Creates a widget of the kind through FontHelper and adds it; with no page or no created
		/// widget nothing happens.
		/// </summary>
		public void AddControlOfKind(LayoutKind kind, string name)
		{
			if (MainWindow2.GetLayout().GetCurrentPage() != null)
			{
				IChartHost host = FontHelper.CreateControl(kind, null, name);
				if (host != null)
				{
					// Every kind except ParameterBrowser is added resizable.
					AddChartHost(host, kind != LayoutKind.ParameterBrowser);
				}
			}
		}

		/// <summary>
		/// Each Add menu handler below adds its kind with an empty name.
		/// </summary>
		private void OnAddChartClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Chart, string.Empty);
		}

		private void OnAddGaugeClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Gauge, string.Empty);
		}

		private void OnAddDigitalClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Digital, string.Empty);
		}

		private void OnAddParameterClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Parameter, string.Empty);
		}

		private void OnAddMeasurementClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Measurement, string.Empty);
		}

		private void OnAddLabelClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Label, string.Empty);
		}

		private void OnAddCharacteristicClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Characteristic, string.Empty);
		}

		private void OnAddParameterGridClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.ParameterGrid, string.Empty);
		}

		private void OnAddParameterBrowserClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.ParameterBrowser, string.Empty);
		}

		private void OnAddWizardClick(object sender, RoutedEventArgs e)
		{
			AddControlOfKind(LayoutKind.Wizard, string.Empty);
		}

		/// <summary>
		/// Flips the page lock, mirrors it into the live-tuning check and lets MainWindow2 update
		/// control states; it expects a current page.
		/// </summary>
		private void OnLockLayoutClick(object sender, RoutedEventArgs e)
		{
			MainWindow2.GetLayout().GetCurrentPage().IsLocked = !MainWindow2.GetLayout().GetCurrentPage().IsLocked;
			MainWindow2.GetInstance().SetLiveTuningChecked(MainWindow2.GetLayout().GetCurrentPage().IsLocked);
			MainWindow2.GetInstance().UpdateControlStates();
		}

		/// <summary>
		/// Refreshes the histogram of each characteristic editor on the page, one after another; it
		/// only runs while the data logger is in Logging mode and a page is open.
		/// </summary>
		public async Task RunStatusUpdateAsync()
		{
			if (MainWindow2.GetDataLogger() == null || MainWindow2.GetLayout()?.GetCurrentPage() == null || MainWindow2.GetDataLogger().GetMode() != AppMode.Logging)
			{
				return;
			}
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind != LayoutKind.Characteristic)
				{
					continue;
				}
				CharacteristicEditorView editor;
				try
				{
					editor = item.ChildControl as CharacteristicEditorView;
				}
				catch
				{
					continue;
				}
				if (editor?.GetHistogramView() != null)
				{
					// Awaited inside the loop, so the histograms refresh one at a time in page
					// order.
					await editor.GetHistogramView().RefreshAsync();
				}
			}
		}

		/// <summary>
		/// Re-syncs each characteristic editor on the current page with its data: live-tuning icon,
		/// table, curve, graph and histogram, each only when that view exists.
		/// </summary>
		public void RefreshItemBindings()
		{
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind != LayoutKind.Characteristic)
				{
					continue;
				}
				CharacteristicEditorView editor = item.ChildControl as CharacteristicEditorView;
				if (editor == null)
				{
					continue;
				}
				editor.UpdateLiveTuningIcon();
				if (editor.GetTableView() != null)
				{
					editor.GetTableView().RefreshView(false);
				}
				if (editor.GetCurveView() != null)
				{
					editor.GetCurveView().RequestRedraw(false);
				}
				if (editor.GetGraphView() != null)
				{
					editor.GetGraphView().RefreshTuneMode();
				}
				if (editor.GetHistogramView() != null)
				{
					// The returned task is not awaited here, so this method returns before the
					// histogram refresh completes.
					editor.GetHistogramView().RefreshAsync();
				}
			}
		}

		/// <summary>
		/// Refreshes each wizard widget on the current page; no layout or page does nothing.
		/// </summary>
		public void RefreshSpecialItems()
		{
			if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetCurrentPage() == null)
			{
				return;
			}
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind != LayoutKind.Wizard)
				{
					continue;
				}
				WizardControl wizard = item.ChildControl as WizardControl;
				if (wizard != null)
				{
					wizard.Refresh();
				}
			}
		}

		/// <summary>
		/// Pushes a new tune to the widgets that show tune data: characteristic editors apply it
		/// now, parameter grids through RefreshLater.
		/// </summary>
		public void ApplyDataUpdate(Tune tune)
		{
			if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().GetCurrentPage() == null)
			{
				return;
			}
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind == LayoutKind.Characteristic)
				{
					CharacteristicEditorView editor = item.ChildControl as CharacteristicEditorView;
					if (editor != null)
					{
						editor.ApplyData(tune);
					}
				}
				if (item.ItemKind == LayoutKind.ParameterGrid)
				{
					(item.ChildControl as ParameterGridControl)?.RefreshLater(tune);
				}
			}
		}

		/// <summary>
		/// Gathers the distinct characteristic names used by characteristic and parameter-grid
		/// sections of MainWindow2's layout; the set keeps each name once however many sections use
		/// it.
		/// </summary>
		public HashSet<string> CollectTagNames()
		{
			HashSet<string> hashSet = new HashSet<string>();
			foreach (IChartHost item in MainWindow2.GetInstance().GetLayoutSections())
			{
				LayoutKind kind = item.GetKind();
				if (kind != LayoutKind.Characteristic && kind != LayoutKind.ParameterGrid)
				{
					continue;
				}
				foreach (string name in item.GetCharacteristicNames())
				{
					if (!hashSet.Contains(name))
					{
						hashSet.Add(name);
					}
				}
			}
			return hashSet;
		}

		/// <summary>
		/// Reloads each parameter grid on the current page.
		/// </summary>
		public void RunPendingItems()
		{
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind == LayoutKind.ParameterGrid)
				{
					(item.ChildControl as ParameterGridControl).ReloadGrid();
				}
			}
		}

		/// <summary>
		/// Resets browsers, grids and characteristic editors on the current page, each by its own
		/// reset call chosen by LayoutKind.
		/// </summary>
		public void FinishItemOperations()
		{
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind == LayoutKind.ParameterBrowser)
				{
					((ParameterBrowser)item.ChildControl).ResetNodeColors();
					continue;
				}
				if (item.ItemKind == LayoutKind.ParameterGrid)
				{
					((ParameterGridControl)item.ChildControl).ResetGrid();
					continue;
				}
				if (item.ItemKind == LayoutKind.Characteristic)
				{
					((CharacteristicEditorView)item.ChildControl).ClearData();
				}
			}
		}

		/// <summary>
		/// Hands the canvas's set Width and Height to the layout; with no layout loaded it does
		/// nothing.
		/// </summary>
		private void UpdateCanvasSize()
		{
			LayoutData layout = MainWindow2.GetLayout();
			double width = ItemCanvas.Width;
			double height = ItemCanvas.Height;
			layout?.SetCanvasSize(width, height);
		}

		private void OnCanvasResizedCallback(object state)
		{
			UpdateCanvasSize();
		}

		/// <summary>
		/// Lays out the fixed parts by hand from the new size. Example: at 1000 by 700 with a 200
		/// by 60 zoom bar, the tab panel is 860 wide and the zoom bar sits at left (1000-200+20)/2
		/// = 410, top (700-60-40)/2 = 300.
		/// </summary>
		private void OnRootCanvasSizeChanged(object sender, SizeChangedEventArgs e)
		{
			ItemCanvas.Width = e.NewSize.Width;
			// The item canvas starts below its own top offset, so its height is the rest of the
			// control's height.
			ItemCanvas.Height = e.NewSize.Height - Canvas.GetTop(ItemCanvas);
			CanvasBackground.Width = e.NewSize.Width;
			CanvasBackground.Height = e.NewSize.Height;
			ToolbarDock.Width = e.NewSize.Width - ToolbarDock.Margin.Left - ToolbarDock.Margin.Right;
			TabGroupPanel.Width = e.NewSize.Width - 140.0;
			Canvas.SetLeft(ZoomBar, (e.NewSize.Width - ZoomBar.Width + 20.0) / 2.0);
			Canvas.SetTop(ZoomBar, (e.NewSize.Height - ZoomBar.Height - 40.0) / 2.0);
			// Posted rather than called, so the layout receives the canvas size after this handler
			// has finished.
			MainWindow2.GetUiContext().Post(OnCanvasResizedCallback, null);
		}

		/// <summary>
		/// Decides whether and how the canvas context menu shows: never without a page, hidden
		/// outside the Dynamic group, and with the add entries disabled on a locked page.
		/// </summary>
		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			if (MainWindow2.GetLayout().GetCurrentPage() == null)
			{
				// Marking the event handled stops the menu from opening at all.
				e.Handled = true;
				return;
			}
			if (MainWindow2.GetLayout().GetTabGroup() != LayoutGroupKind.Dynamic)
			{
				CanvasContextMenu.Visibility = Visibility.Collapsed;
				return;
			}
			CanvasContextMenu.Visibility = Visibility.Visible;
			if (MainWindow2.GetLayout().GetCurrentPage().IsLocked)
			{
				AddControlMenuItem.IsEnabled = false;
				AddLabelMenuItem.IsEnabled = false;
				AddEditorMenuItem.IsEnabled = false;
				LockLayoutMenuItem.IsChecked = true;
			}
			else
			{
				AddControlMenuItem.IsEnabled = true;
				AddLabelMenuItem.IsEnabled = true;
				AddEditorMenuItem.IsEnabled = true;
				LockLayoutMenuItem.IsChecked = false;
			}
		}

		/// <summary>
		/// Typed text goes to the selected widget; with none it is dropped.
		/// </summary>
		public void OnTextInput(object sender, TextCompositionEventArgs e)
		{
			currentlyActiveControl?.ForwardTextInput(sender, e);
		}

		/// <summary>
		/// True only when the selected widget is a chart; with no selection the comparison is
		/// false.
		/// </summary>
		public bool IsCurrentControlSelectable()
		{
			return currentlyActiveControl?.ItemKind == LayoutKind.Chart;
		}

		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			// Exactly Ctrl+Z, with no other modifier, opens the selected item instead of reaching
			// the widget.
			if (e.Key == Key.Z && Keyboard.Modifiers == ModifierKeys.Control)
			{
				OpenSelectedItem();
			}
			else if (currentlyActiveControl != null && !OperationValueTextBox.IsFocused && !MainWindow2.GetContentView().PropertyPanel.IsEditorOpen())
			{
				currentlyActiveControl.ForwardKeyDown(sender, e);
			}
		}

		public void OpenSelectedItem()
		{
			if (MainWindow2.GetTune().CanOpenSelection())
			{
				MainWindow2.GetTune().OpenSelection(this);
			}
		}

		/// <summary>
		/// Runs on the UI thread from PostUpdate: updates the zoom bar's alert markers, then feeds
		/// each host its data; a null samples snapshot skips the whole update.
		/// </summary>
		private void ApplyUpdate(List<IChartHost> hosts, SignalData samples, List<CalibrationData> calibrations, Tuple<SeriesSnapshot, SeriesSnapshot> series, ChartData intervals)
		{
			if (samples == null)
			{
				return;
			}
			// While the critical popup is active, or alerts are off, the zoom bar gets null
			// instead of a list.
			if (!MainWindow2.GetInstance().CriticalDtcsPopupActive)
			{
				if (MainWindow2.GetTune().AlertsEnabled())
				{
					List<Alert> list = new List<Alert>();
					foreach (Alert alert in MainWindow2.GetSignalSource().GetAlerts())
					{
						// Only enabled alerts whose condition holds for these samples and
						// intervals are shown.
						if (alert.IsEnabled && alert.IsTriggered(samples, intervals))
						{
							list.Add(alert);
						}
					}
					ZoomBar.SetAlerts(list);
				}
				else
				{
					ZoomBar.SetAlerts(null);
				}
			}
			else
			{
				ZoomBar.SetAlerts(null);
			}
			foreach (IChartHost host in hosts)
			{
				switch (host.GetKind())
				{
				// Charts take the pair of series snapshots; every other kind, characteristics
				// included, takes the samples.
				case LayoutKind.Chart:
					host.UpdateData(series);
					break;
				case LayoutKind.Characteristic:
					host.UpdateData(samples);
					break;
				default:
					host.UpdateData(samples);
					break;
				}
			}
		}

		/// <summary>
		/// Posts the update to the UI context and returns true at once, before ApplyUpdate has run.
		/// </summary>
		public bool PostUpdate(List<IChartHost> hosts, SignalData samples, List<CalibrationData> calibrations, Tuple<SeriesSnapshot, SeriesSnapshot> series, ChartData intervals, bool force)
		{
			MainWindow2.GetUiContext().Post(delegate
			{
				ApplyUpdate(hosts, samples, calibrations, series, intervals);
			}, null);
			return true;
		}

		public void ShowSideBar()
		{
			SideBarImage.Visibility = Visibility.Visible;
			// Pins the handle to the side bar's rendered width from the right, e.g. 180 when the
			// image shows 180 units wide.
			Canvas.SetRight(SideBarHandleImage, SideBarImage.ActualWidth);
		}

		/// <summary>
		/// Shows the toolbar panels that fit the selected control (the same as RefreshContextState).
		/// </summary>
		public void RefreshToolbar() => RefreshContextState();

		/// <summary>
		/// Rebuilds the toolbar from scratch: all six panels are collapsed first, then re-shown for
		/// the selected widget's kind; no selection or another kind leaves them all collapsed.
		/// </summary>
		public void RefreshContextState()
		{
			ValueOperationsBorder.Visibility = Visibility.Collapsed;
			ViewModeBorder.Visibility = Visibility.Collapsed;
			DecimalsBorder.Visibility = Visibility.Collapsed;
			CellOperationsBorder.Visibility = Visibility.Collapsed;
			HistogramOperationBorder.Visibility = Visibility.Collapsed;
			ZoomBorder.Visibility = Visibility.Collapsed;
			if (currentlyActiveControl == null)
			{
				return;
			}
			LayoutKind kind = currentlyActiveControl.ItemKind;
			switch (kind)
			{
			default:
				return;
			case LayoutKind.Characteristic:
			{
				ValueOperationsBorder.Visibility = Visibility.Visible;
				ViewModeBorder.Visibility = Visibility.Visible;
				DecimalsBorder.Visibility = Visibility.Visible;
				CellOperationsBorder.Visibility = Visibility.Visible;
				CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
				// An editor with no selected entry is treated as Table.
				ChartDisplayStyle style = editor.GetSelectedEntry()?.DisplayMode ?? ChartDisplayStyle.Table;
				// The three switches set the curve, graph and table toggles independently, so a
				// combined style checks two toggles, e.g. TableCurveStacked checks both Curve and
				// Table.
				switch (style)
				{
				case ChartDisplayStyle.Curve:
				case ChartDisplayStyle.TableCurveSideBySide:
				case ChartDisplayStyle.TableCurveStacked:
					CurveToggle.IsChecked = true;
					break;
				default:
					CurveToggle.IsChecked = false;
					break;
				}
				switch (style)
				{
				case ChartDisplayStyle.Graph:
				case ChartDisplayStyle.TableGraphSideBySide:
				case ChartDisplayStyle.TableGraphStacked:
					GraphToggle.IsChecked = true;
					break;
				default:
					GraphToggle.IsChecked = false;
					break;
				}
				switch (style)
				{
				case ChartDisplayStyle.Table:
				case ChartDisplayStyle.TableGraphSideBySide:
				case ChartDisplayStyle.TableGraphStacked:
				case ChartDisplayStyle.TableCurveSideBySide:
				case ChartDisplayStyle.TableCurveStacked:
				case ChartDisplayStyle.TableHistogramSideBySide:
				case ChartDisplayStyle.TableHistogramStacked:
					TableToggle.IsChecked = true;
					break;
				default:
					TableToggle.IsChecked = false;
					break;
				}
				// A histogram alone hides value, cell and decimal tools and shows the histogram
				// operation and zoom panels.
				if (style == ChartDisplayStyle.Histogram)
				{
					HistogramToggle.IsChecked = true;
					ValueOperationsBorder.Visibility = Visibility.Collapsed;
					CellOperationsBorder.Visibility = Visibility.Collapsed;
					DecimalsBorder.Visibility = Visibility.Collapsed;
					HistogramOperationBorder.Visibility = Visibility.Visible;
					ZoomBorder.Visibility = Visibility.Visible;
					if (editor.GetHistogramView() != null)
					{
						// The toggles are set from the operation's name, the same text
						// SetHistogramOperationToggles compares.
						HistogramOperation operation = editor.GetHistogramView().Aggregate();
						string text = operation.ToString();
						SetHistogramOperationToggles(text);
						SetZoomToggles(editor.GetHistogramView().UseAverage());
					}
				}
				else if (style == ChartDisplayStyle.TableHistogramSideBySide || style == ChartDisplayStyle.TableHistogramStacked)
				{
					HistogramToggle.IsChecked = true;
					DecimalsBorder.Visibility = Visibility.Visible;
					HistogramOperationBorder.Visibility = Visibility.Visible;
					ZoomBorder.Visibility = Visibility.Visible;
					ValueOperationsBorder.Visibility = Visibility.Visible;
					CellOperationsBorder.Visibility = Visibility.Visible;
					if (editor.GetHistogramView() != null)
					{
						HistogramOperation operation = editor.GetHistogramView().Aggregate();
						string text = operation.ToString();
						SetHistogramOperationToggles(text);
						SetZoomToggles(editor.GetHistogramView().UseAverage());
					}
				}
				else
				{
					HistogramToggle.IsChecked = false;
					HistogramOperationBorder.Visibility = Visibility.Collapsed;
					ZoomBorder.Visibility = Visibility.Collapsed;
				}
				// The last three checks set the layout toggles: single view for one-view styles,
				// stacked or side by side for the combined ones.
				if (style == ChartDisplayStyle.Graph || style == ChartDisplayStyle.Table || style == ChartDisplayStyle.Curve || style == ChartDisplayStyle.Histogram)
				{
					SingleViewToggle.IsChecked = true;
				}
				else
				{
					SingleViewToggle.IsChecked = false;
				}
				if (style == ChartDisplayStyle.TableCurveStacked || style == ChartDisplayStyle.TableGraphStacked || style == ChartDisplayStyle.TableHistogramStacked)
				{
					StackedToggle.IsChecked = true;
				}
				else
				{
					StackedToggle.IsChecked = false;
				}
				if (style == ChartDisplayStyle.TableCurveSideBySide || style == ChartDisplayStyle.TableGraphSideBySide || style == ChartDisplayStyle.TableHistogramSideBySide)
				{
					SideBySideToggle.IsChecked = true;
				}
				else
				{
					SideBySideToggle.IsChecked = false;
				}
				break;
			}
			case LayoutKind.ParameterGrid:
			{
				// Grids show value and decimal tools only when the grid allows changing decimals.
				bool canChangeDecimals = ((ParameterGridControl)currentlyActiveControl.ChildControl).CanChangeDecimals();
				ValueOperationsBorder.Visibility = canChangeDecimals ? Visibility.Visible : Visibility.Collapsed;
				DecimalsBorder.Visibility = canChangeDecimals ? Visibility.Visible : Visibility.Collapsed;
				break;
			}
			case LayoutKind.Measurement:
			{
				bool canEditUnit = ((MeasurementPanel)currentlyActiveControl.ChildControl).CanEditUnit();
				DecimalsBorder.Visibility = canEditUnit ? Visibility.Visible : Visibility.Collapsed;
				break;
			}
			case LayoutKind.Gauge:
			case LayoutKind.Digital:
				DecimalsBorder.Visibility = Visibility.Visible;
				break;
			case LayoutKind.Parameter:
			{
				// Parameters hide the decimals panel when IsTabVerb is true.
				bool isTabVerb = ((ParameterControl)currentlyActiveControl.ChildControl).IsTabVerb();
				DecimalsBorder.Visibility = isTabVerb ? Visibility.Collapsed : Visibility.Visible;
				break;
			}
			}
		}

		/// <summary>
		/// Sends a toolbar gesture to the selected widget; gestures outside the value list, such as
		/// Increment, send 0.
		/// </summary>
		private void ApplyPointerAction(GraphLayoutHelper.PointerArgs action)
		{
			if (currentlyActiveControl == null)
			{
				return;
			}
			// Set, add, subtract and multiply need the number typed in the box. Empty or
			// unparsable text sends nothing.
			if (action == GraphLayoutHelper.PointerArgs.AddValue || action == GraphLayoutHelper.PointerArgs.Decrement || action == GraphLayoutHelper.PointerArgs.SetValue || action == GraphLayoutHelper.PointerArgs.MultiplyValue)
			{
				double result;
				// TryParse uses the current culture, so the typed separator must match it.
				if (OperationValueTextBox.Text != null && double.TryParse(OperationValueTextBox.Text, out result))
				{
					currentlyActiveControl.ForwardGesture(action, result);
				}
			}
			else
			{
				currentlyActiveControl.ForwardGesture(action, 0.0);
			}
		}

		/// <summary>
		/// Mode changes only reach characteristic editors; the toolbar is refreshed after, since
		/// the new style decides which toggles are checked.
		/// </summary>
		private void ApplyModeAction(ModeAction action)
		{
			if (currentlyActiveControl != null && currentlyActiveControl.ItemKind == LayoutKind.Characteristic)
			{
				((CharacteristicEditorView)currentlyActiveControl.ChildControl).ApplyModeAction(action);
				RefreshContextState();
			}
		}

		private void OnOpenButtonClick(object sender, RoutedEventArgs e)
		{
			OpenSelectedItem();
		}

		/// <summary>
		/// For a characteristic editor this calls RefreshActiveView, for a parameter grid
		/// CopySelection; other kinds are ignored.
		/// </summary>
		private void OnCopyButtonClick(object sender, RoutedEventArgs e)
		{
			if (currentlyActiveControl == null)
			{
				return;
			}
			LayoutKind kind = currentlyActiveControl.ItemKind;
			if (kind != LayoutKind.Characteristic)
			{
				if (kind != LayoutKind.ParameterGrid)
				{
					return;
				}
			}
			else
			{
				((CharacteristicEditorView)currentlyActiveControl.ChildControl).RefreshActiveView();
				return;
			}
			((ParameterGridControl)currentlyActiveControl.ChildControl).CopySelection();
		}

		/// <summary>
		/// For a characteristic editor this clears the table selection, for a parameter grid it
		/// applies the selected cell; other kinds are ignored.
		/// </summary>
		private void OnApplyButtonClick(object sender, RoutedEventArgs e)
		{
			if (currentlyActiveControl == null)
			{
				return;
			}
			LayoutKind kind = currentlyActiveControl.ItemKind;
			if (kind != LayoutKind.Characteristic)
			{
				if (kind != LayoutKind.ParameterGrid)
				{
					return;
				}
			}
			else
			{
				((CharacteristicEditorView)currentlyActiveControl.ChildControl).ClearTableSelection();
				return;
			}
			((ParameterGridControl)currentlyActiveControl.ChildControl).ApplySelectedCell();
		}

		private void OnSetValueClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.SetValue);
		}

		private void OnAddValueClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.AddValue);
		}

		private void OnMultiplyValueClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.MultiplyValue);
		}

		/// <summary>
		/// Clicking a checked toggle unchecks it, so the handler re-checks it instead of applying,
		/// and clicking an unchecked one applies the mode; the same pattern is used by each layout
		/// and view toggle below.
		/// </summary>
		private void OnSingleViewClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = SingleViewToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.SingleView);
			}
			else
			{
				SingleViewToggle.IsChecked = true;
			}
		}

		private void OnSideBySideClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = SideBySideToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.SideBySide);
			}
			else
			{
				SideBySideToggle.IsChecked = true;
			}
		}

		private void OnStackedClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = StackedToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.Stacked);
			}
			else
			{
				StackedToggle.IsChecked = true;
			}
		}

		private void OnTableToggleClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = TableToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.ToggleTable);
			}
			else
			{
				TableToggle.IsChecked = true;
			}
		}

		private void OnGraphToggleClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = GraphToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.ToggleGraph);
			}
			else
			{
				GraphToggle.IsChecked = true;
			}
		}

		private void OnCurveToggleClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = CurveToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.ToggleCurve);
			}
			else
			{
				CurveToggle.IsChecked = true;
			}
		}

		private void OnHistogramToggleClick(object sender, RoutedEventArgs e)
		{
			bool valueOrDefault = HistogramToggle.IsChecked.GetValueOrDefault();
			if (valueOrDefault)
			{
				ApplyModeAction(ModeAction.ToggleHistogram);
			}
			else
			{
				HistogramToggle.IsChecked = true;
			}
		}

		private void OnIncrementClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.Increment);
		}

		private void OnDecrementClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.Decrement);
		}

		private void OnSmoothClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.Smooth);
		}

		private void OnInterpolateHorizontalClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.InterpolateHorizontal);
		}

		private void OnInterpolateBothClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.InterpolateBoth);
		}

		private void OnInterpolateVerticalClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.InterpolateVertical);
		}

		private void OnMoreDecimalsClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.MoreDecimals);
		}

		private void OnFewerDecimalsClick(object sender, RoutedEventArgs e)
		{
			ApplyPointerAction(GraphLayoutHelper.PointerArgs.FewerDecimals);
		}

		/// <summary>
		/// Left release ends a drag on an editable page; right release only records the position,
		/// which the context menu's Add and Paste entries then use as the new widget's spot.
		/// </summary>
		private void OnCanvasMouseUp(object sender, MouseButtonEventArgs e)
		{
			switch (e.ChangedButton)
			{
			case MouseButton.Left:
				// Locked or predefined pages never finish a drag here, matching OnCanvasMouseMove,
				// which never starts one there.
				if (draggedControl != null && MainWindow2.GetLayout().GetCurrentPage() != null && !MainWindow2.GetLayout().GetCurrentPage().IsLocked && !MainWindow2.GetLayout().GetCurrentPage().IsLayoutPredefined)
				{
					lastMousePosition = e.MouseDevice.GetPosition(ItemCanvas);
					HitTester.CompleteDrag();
					draggedControl = null;
					StatusBar.Hide();
				}
				break;
			case MouseButton.Right:
				lastMousePosition = e.MouseDevice.GetPosition(ItemCanvas);
				break;
			}
		}

		private void OnPasteClick(object sender, RoutedEventArgs e)
		{
			PasteControl();
		}

		private void OnHistogramOperationClick(object sender, RoutedEventArgs e)
		{
			if (currentlyActiveControl != null && currentlyActiveControl.ItemKind == LayoutKind.Characteristic)
			{
				// The button's Tag holds the operation name; Enum.Parse throws if it names no
				// HistogramOperation member.
				string text = ((ToggleButton)sender).Tag.ToString();
				SetHistogramOperationToggles(text);
				((CharacteristicEditorView)currentlyActiveControl.ChildControl).SetHistogramOperation((HistogramOperation)Enum.Parse(typeof(HistogramOperation), text));
			}
		}

		private void OnZoomToggleClick(object sender, RoutedEventArgs e)
		{
			if (currentlyActiveControl != null && currentlyActiveControl.ItemKind == LayoutKind.Characteristic)
			{
				// The zoom mode is data-only when the button's Tag equals the localized key text,
				// otherwise all.
				bool flag = ((ToggleButton)sender).Tag.ToString() == Localizer.GetString(2071433025);
				SetZoomToggles(flag);
				((CharacteristicEditorView)currentlyActiveControl.ChildControl).SetZoomDataOnly(flag);
			}
		}

		/// <summary>
		/// Keeps the two zoom toggles mutually exclusive.
		/// </summary>
		private void SetZoomToggles(bool dataOnly)
		{
			ZoomAllToggle.IsChecked = !dataOnly;
			ZoomDataToggle.IsChecked = dataOnly;
		}

		/// <summary>
		/// Checks exactly one of the four operation toggles when the name matches one of the four
		/// strings; any other name leaves them as they were.
		/// </summary>
		private void SetHistogramOperationToggles(string operation)
		{
			if (operation == Localizer.GetString(2070961509))
			{
				HistogramCountToggle.IsChecked = true;
				HistogramAverageToggle.IsChecked = false;
				HistogramMinimumToggle.IsChecked = false;
				HistogramMaximumToggle.IsChecked = false;
			}
			else if (operation == Localizer.GetString(2070961519))
			{
				HistogramCountToggle.IsChecked = false;
				HistogramAverageToggle.IsChecked = true;
				HistogramMinimumToggle.IsChecked = false;
				HistogramMaximumToggle.IsChecked = false;
			}
			else if (operation == Localizer.GetString(2071433073))
			{
				HistogramCountToggle.IsChecked = false;
				HistogramAverageToggle.IsChecked = false;
				HistogramMinimumToggle.IsChecked = true;
				HistogramMaximumToggle.IsChecked = false;
			}
			else if (operation == Localizer.GetString(2071433059))
			{
				HistogramCountToggle.IsChecked = false;
				HistogramAverageToggle.IsChecked = false;
				HistogramMinimumToggle.IsChecked = false;
				HistogramMaximumToggle.IsChecked = true;
			}
		}

		/// <summary>
		/// Clears the errors of each characteristic editor's histogram on the current page.
		/// </summary>
		public void ClearItemErrors()
		{
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				if (item.ItemKind != LayoutKind.Characteristic)
				{
					continue;
				}
				CharacteristicEditorView editor;
				try
				{
					editor = item.ChildControl as CharacteristicEditorView;
				}
				catch
				{
					continue;
				}
				if (editor != null && editor.GetHistogramView() != null)
				{
					editor.GetHistogramView().ClearErrors(true);
				}
			}
		}

		/// <summary>
		/// Shows the histogram copy entries only when the histogram has a selection, then opens the
		/// button's context menu below it.
		/// </summary>
		private void OnHistogramMenuClick(object sender, RoutedEventArgs e)
		{
			// The selected widget is cast without a kind check, so this handler expects a
			// characteristic editor to be selected.
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() == null)
			{
				return;
			}
			bool canCopy = editor.GetHistogramView().HasSelection();
			HistogramCopySubMenu.Visibility = canCopy ? Visibility.Visible : Visibility.Collapsed;
			HistogramCopyMenuItem.Visibility = canCopy ? Visibility.Visible : Visibility.Collapsed;
			Button button = sender as Button;
			ContextMenu menu = button?.ContextMenu;
			if (menu != null)
			{
				button.ContextMenu.PlacementTarget = button;
				button.ContextMenu.Placement = PlacementMode.Bottom;
				button.ContextMenu.IsOpen = true;
			}
		}

		/// <summary>
		/// Each table and histogram menu handler below sends one CellOperation to the selected
		/// characteristic editor, and only when it has a histogram view.
		/// </summary>
		private void OnTableCopyClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.Copy);
			}
		}

		private void OnTableCopyWithAxesClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.CopyWithAxes);
			}
		}

		private void OnTableCopyXAxisClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.CopyXAxis);
			}
		}

		private void OnTableClearClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.Clear);
			}
		}

		private void OnTableCopyYAxisClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.CopyYAxis);
			}
		}

		private void OnTablePasteClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.Paste);
			}
		}

		private void OnTablePasteSpecialClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyTableOperation(CellOperation.PasteSpecial);
			}
		}

		private void OnHistogramCopyClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.Copy);
			}
		}

		private void OnHistogramCopyWithAxesClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.CopyWithAxes);
			}
		}

		private void OnHistogramCopyXAxisClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.CopyXAxis);
			}
		}

		private void OnHistogramClearClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.Clear);
			}
		}

		private void OnHistogramCopyYAxisClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.CopyYAxis);
			}
		}

		private void OnHistogramPasteClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.Paste);
			}
		}

		private void OnHistogramPasteSpecialClick(object sender, RoutedEventArgs e)
		{
			CharacteristicEditorView editor = (CharacteristicEditorView)currentlyActiveControl.ChildControl;
			if (editor?.GetHistogramView() != null)
			{
				editor.ApplyHistogramOperation(CellOperation.PasteSpecial);
			}
		}

		/// <summary>
		/// Switches the layout to the chosen group, remembers it in the user preferences, rebuilds
		/// the pages and tabs, and updates control states, in that order.
		/// </summary>
		private void OnTabGroupSelectionChanged(object sender, RoutedEventArgs e)
		{
			if (ignoreNextTabSelection)
			{
				ignoreNextTabSelection = false;
				return;
			}
			LayoutGroupKind group = (LayoutGroupKind)((SelectorPanel)sender).SelectedValue;
			MainWindow2.GetLayout().SetTabGroup(group);
			MainWindow2.GetUserPreferences().SetLastOpenedLayoutGroup(group, true);
			MainWindow2.GetLayout().RefreshPages(false);
			TabGroupPanel.RefreshTabs();
			MainWindow2.GetInstance().UpdateControlStates();
		}

		/// <summary>
		/// The two overloads differ: a list of tab items adds tabs, a list of names removes them.
		/// </summary>
		public void SetTabItems(List<TabItem2> tabs)
		{
			TabGroupPanel.AddTabs(tabs);
		}

		public void SetTabItems(List<string> tabs)
		{
			TabGroupPanel.RemoveTabs(tabs);
		}

		/// <summary>
		/// ItemCanvas is Hidden rather than Collapsed in the diagram and preview modes, so it keeps
		/// its size in the layout while not drawn.
		/// </summary>
		public void ShowDiagramMode()
		{
			ItemCanvas.Visibility = Visibility.Hidden;
			DiagramPanel.Visibility = Visibility.Visible;
			PreviewPanel.Visibility = Visibility.Collapsed;
			CanvasBackground.Fill = Brushes.White;
			ToolbarDock.Visibility = Visibility.Collapsed;
			// UpdateLayout forces a layout pass now so the new visibility takes effect before the
			// method returns.
			UpdateLayout();
		}

		public void ShowDarkMode()
		{
			ItemCanvas.Visibility = Visibility.Visible;
			DiagramPanel.Visibility = Visibility.Collapsed;
			PreviewPanel.Visibility = Visibility.Collapsed;
			CanvasBackground.Fill = Brushes.Black;
			ToolbarDock.Visibility = Visibility.Visible;
			UpdateLayout();
		}

		public void ShowPreviewMode()
		{
			ItemCanvas.Visibility = Visibility.Hidden;
			DiagramPanel.Visibility = Visibility.Collapsed;
			PreviewPanel.Visibility = Visibility.Visible;
			CanvasBackground.Fill = Brushes.White;
			ToolbarDock.Visibility = Visibility.Collapsed;
			UpdateLayout();
		}

		private void OnLayoutLinkClick(object sender, RoutedEventArgs e)
		{
			if (sender is Hyperlink hyperlink)
			{
				// The hyperlink's Tag names the layout resource to load.
				MainWindow2.GetInstance().LoadLayoutFromResource(hyperlink.Tag.ToString());
			}
		}

		private void OnReloadLayoutClick(object sender, RoutedEventArgs e)
		{
			MainWindow2.GetInstance().ReloadLayout();
		}

		private void OnOpenLayoutClick(object sender, RoutedEventArgs e)
		{
			// The empty path is passed to MainWindow2's OpenLayoutFile.
			MainWindow2.GetInstance().OpenLayoutFile(string.Empty);
		}

		/// <summary>Adds a widget of the kind for the named characteristic or measurement to the page.</summary>
		public void OpenView(LayoutKind kind, string name)
		{
			// The widget appears at lastMousePosition and only when a page is open.
			AddControlOfKind(kind, name);
		}

		/// <summary>
		/// Shows a built-in view: the page of that name in the layout's groups when there is one,
		/// otherwise a widget of the kind on the current page.
		/// </summary>
		public void ShowView(LayoutKind kind, string name)
		{
			LayoutData layout = MainWindow2.GetLayout();
			foreach (KeyValuePair<LayoutGroupKind, WindowLayoutState> group in layout.GetLayoutGroups())
			{
				// Pages are matched by the enum member name, e.g. kind Chart looks for a page
				// named "Chart"; the first group holding one wins.
				TabItem2 tab = group.Value.uiLayouts.FirstOrDefault(page => page.Name == kind.ToString());
				if (tab != null)
				{
					layout.SetTabGroup(group.Key);
					MainWindow2.GetInstance().ShowContentView(layout.OpenLayout(tab));
					return;
				}
			}
			OpenView(kind, name);
		}

		/// <summary>After an editor closed: drops its preview and rebinds the page's widgets.</summary>
		public void Refresh()
		{
			RemoveEditorPopup();
			// With no page only the preview is dropped.
			if (MainWindow2.GetLayout()?.GetCurrentPage() == null)
			{
				return;
			}
			RefreshItemBindings();
			RefreshSpecialItems();
		}

		public Task RefreshAsync()
		{
			// Same work as RunStatusUpdateAsync, under another name.
			return RunStatusUpdateAsync();
		}

		public async Task ReloadAsync()
		{
			// Bindings are refreshed first, then the histograms are awaited, so the returned task
			// finishes after both.
			Refresh();
			await RunStatusUpdateAsync();
		}

		/// <summary>Shows the widget an editor is building, at the last pointer position, unsaved.</summary>
		public void ShowPreview(IChartHost host)
		{
			// A null host leaves any existing preview in place.
			if (host != null)
			{
				OpenEditorFor(host);
			}
		}

		/// <summary>
		/// PreviewChart, ClosePreview, EndPreview and UpdateSelectionInfo each delegate to one
		/// other method of this control.
		/// </summary>
		public void PreviewChart(IChartHost host)
		{
			ShowPreview(host);
		}

		public void ClosePreview()
		{
			RemoveEditorPopup();
		}

		public void EndPreview()
		{
			RemoveEditorPopup();
		}

		public void UpdateSelectionInfo()
		{
			RefreshContextState();
		}

		/// <summary>After a characteristic was written: the editors on the page that show it redraw it.</summary>
		public void ReloadCharacteristic(string name, bool _)
		{
			if (MainWindow2.GetLayout()?.GetCurrentPage() == null)
			{
				return;
			}
			foreach (ChildControlHost item in MainWindow2.GetLayout().GetCurrentPage().GetItems())
			{
				// The == true test skips editors whose name list is null.
				if (item.ChildControl is CharacteristicEditorView editor && editor.GetCharacteristicNames()?.Contains(name) == true)
				{
					editor.ResetViews(name);
				}
			}
		}
	}
}
