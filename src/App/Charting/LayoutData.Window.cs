using System;
using System.Collections.Generic;
using System.Linq;
using App.Charting;

/// <summary>
/// The parts of the layout model that reach into the main window and the live widgets. They
/// build with the window; without it the layout still loads and saves.
/// </summary>
public sealed partial class LayoutData
{
    /// <summary>The UI-scale menu item mirrors the layout's scale mode.</summary>
    partial void ShowScaleMode()
    {
        if (uiScaleMode == ScaleMode.Light)
            MainWindow2.GetInstance().UILight.IsChecked = true;
        else
            MainWindow2.GetInstance().UILight.IsChecked = false;
    }

    /// <summary>Writes the widgets of the pages that are shown back into their tabs.</summary>
    partial void StorePages()
    {
        foreach (TabItem2 tab in layoutGroups.SelectMany(group => group.uiLayouts))
        {
            if (tab.Hosts.Count > 0)
                tab.StoreItems();
        }
    }

    /// <summary>
    /// Makes the tab the current page and builds the canvas that shows it, its widgets made
    /// from their saved settings. A widget that cannot be read back is logged and left out.
    /// </summary>
    public LayoutCanvasControl OpenLayout(TabItem2 tab)
    {
        StorePages();
        foreach (TabItem2 open in layoutGroups.SelectMany(group => group.uiLayouts))
            open.Hosts.Clear();
        _selectedTab = tab;
        LayoutCanvasControl view = new LayoutCanvasControl();
        if (tab == null)
            return view;
        foreach (string item in tab.items)
        {
            try
            {
                ChildControlHost host = new ChildControlHost(item);
                view.ItemCanvas.Children.Add(host);
                tab.Hosts.Add(host);
            }
            catch (Exception ex)
            {
                ErrorLog.LogHub.LogError(ex, ex.Message);
            }
        }
        return view;
    }

    /// <summary>The first page of the selected group.</summary>
    public LayoutCanvasControl GetDefaultView() => OpenLayout(_selectedDevice?.uiLayouts.OrderBy(tab => tab.Index).FirstOrDefault());

    /// <summary>Shows the group the user last opened (the preferences keep it) with its first
    /// page in the main window.</summary>
    public void VisualizeTabControlProperties(bool rebuildTabs)
    {
        SetTabGroup(MainWindow2.GetUserPreferences().LastOpenedLayoutGroup);
        MainWindow2.GetInstance().ShowContentView(_selectedTab != null ? OpenLayout(_selectedTab) : GetDefaultView());
        if (rebuildTabs)
            RebuildTabs();
    }

    /// <summary>After the group changed, shows its first page unless the page shown belongs to it.</summary>
    public void RefreshPages(bool force)
    {
        if (force || _selectedTab == null || _selectedDevice == null || !_selectedDevice.uiLayouts.Contains(_selectedTab) || _selectedTab.Hosts.Count == 0)
            MainWindow2.GetInstance().ShowContentView(GetDefaultView());
    }

    public void RebuildTabs()
    {
        UpdateLayout();
        MainWindow2.GetContentView()?.TabGroupPanel.RefreshTabs();
    }

    /// <summary>The widgets of the page shown, which take the logger's updates.</summary>
    public List<IChartHost> GetAlertsForActiveTab(object _) => _selectedTab?.Hosts.Cast<IChartHost>().ToList() ?? new List<IChartHost>();

    /// <summary>The canvas changed size: with UI scaling the page's widgets keep their share of
    /// it; when resizing they keep their size, and their share is taken anew.</summary>
    public void SetCanvasSize(double width, double height)
    {
        if (_selectedTab == null || width <= 0 || height <= 0)
            return;
        foreach (ChildControlHost host in _selectedTab.Hosts)
            host.ApplyScale(uiScaleMode == ScaleMode.UIScaling, width, height);
    }

    /// <summary>The start-up length limits apply again to the page's table views.</summary>
    public void SetPropertiesGridMaxLimit()
    {
        foreach (HeatmapView view in (_selectedTab?.Hosts ?? new List<ChildControlHost>()).Select(host => host.ChildControl).OfType<HeatmapView>())
            view.ApplyLengthLimit();
    }

    /// <summary>The page editors, which redraw a characteristic after it was written.</summary>
    public LayoutCanvasControl GetEditor() => MainWindow2.GetContentView();

    /// <summary>The table views report each write of a characteristic or axis here.</summary>
    public LayoutData GetHistory() => this;

    public LayoutData GetUndoManager() => this;

    /// <summary>
    /// A characteristic's table or axis was written to the tune: the page marks it changed, and
    /// the undo button follows the tune's undo history.
    /// </summary>
    public void Record(string name, bool isAxis)
    {
        _selectedTab?.MarkChanged(name, isAxis);
        MainWindow2.GetInstance()?.RefreshUndoState();
    }

    public void Commit(string name, bool isAxis) => Record(name, isAxis);
}
