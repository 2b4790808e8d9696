using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using App.Charting;

/// <summary>
/// The layout model's accessors, saving and bookkeeping. The serialized shape and the
/// constructors stand in LayoutData.Constructors.cs. Only public properties are written to a layout file,
/// so every member here is a method or a non-public field.
/// </summary>
public sealed partial class LayoutData
{
    partial void ShowScaleMode();

    partial void StorePages();

    private bool _isValid;
    private bool _isDirty;

    public Dictionary<LayoutGroupKind, WindowLayoutState> GetLayoutGroups() => _tabGroups;
    public Dictionary<LayoutGroupKind, WindowLayoutState> blko() => _tabGroups;

    /// <summary>The current page, whose lock the main window's menu item toggles (the lock
    /// button mirrors the page's lock into that item).</summary>
    public TabItem2 GetLoggingOptions() => _selectedTab;

    /// <summary>The selected group's kind, read under every name the callers use.</summary>
    public LayoutGroupKind GetGroupKind() => _tabIndex;
    public LayoutGroupKind GetGroupType() => _tabIndex;
    public LayoutGroupKind GetLayoutGroupType() => _tabIndex;
    public LayoutGroupKind GetLayoutLoadType() => _tabIndex;
    public LayoutGroupKind GetLayoutSelector() => _tabIndex;
    public LayoutGroupKind GetTabGroup() => _tabIndex;
    public LayoutGroupKind blkp() => _tabIndex;

    public void SetTabGroup(LayoutGroupKind kind)
    {
        _tabIndex = kind;
        UpdateSelection();
    }

    public WindowLayoutState GetActiveGroup() => _selectedDevice;

    /// <summary>The selected tab (page), read under every name the callers use.</summary>
    public TabItem2 GetCurrentPage() => _selectedTab;
    public TabItem2 GetActiveTab() => _selectedTab;
    public TabItem2 GetActiveLayout() => _selectedTab;
    public TabItem2 GetCurrentTab() => _selectedTab;
    public TabItem2 GetCurrentLayout() => _selectedTab;
    public TabItem2 GetSelectedTab() => _selectedTab;
    public TabItem2 GetCurrentConfiguration() => _selectedTab;
    public TabItem2 zhn() => _selectedTab;

    public void SelectTab(TabItem2 tab)
    {
        _selectedTab = tab;
    }

    public bool IsValid() => _isValid;

    public bool IsDirty() => _isDirty;

    public void SetDirty(bool dirty)
    {
        _isDirty = dirty;
    }

    /// <summary>True when a widget on any page names the measurement or characteristic.</summary>
    public bool zhn(string name)
    {
        string quoted = JsonSerializer.Serialize(name);
        return layoutGroups.SelectMany(group => group.uiLayouts).SelectMany(tab => tab.items)
            .Any(item => item != null && (item.Contains(quoted) || item.Contains(quoted.Trim('"'))));
    }

    public bool zhn(string path, bool markSaved) => Save(path, markSaved);

    /// <summary>
    /// Writes the layout to the file. A failure is logged and reported as false, leaving the
    /// file as it was.
    /// </summary>
    public bool Save(string path, bool markSaved)
    {
        try
        {
            StorePages();
            string json = JsonSerializer.Serialize(this, JsonOptions.Options);
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, json);
            if (markSaved)
                _isDirty = false;
            return true;
        }
        catch (Exception ex)
        {
            ErrorLog.LogHub.LogError(ex, ex.Message);
            return false;
        }
    }

    /// <summary>Takes the tab out of the selected group; it stops being the current page.</summary>
    public void RemoveLayout(TabItem2 tab)
    {
        _selectedDevice?.uiLayouts.Remove(tab);
        if (_selectedTab == tab)
            _selectedTab = null;
        _isDirty = true;
    }

    /// <summary>Keeps only the tab in the selected group.</summary>
    public void RemoveOtherLayouts(TabItem2 tab)
    {
        _selectedDevice?.uiLayouts.RemoveAll(other => other != tab);
        tab.Index = 0;
        _selectedTab = tab;
        _isDirty = true;
    }

    private void ConfigApplied(bool applied)
    {
        _isValid = applied;
    }

    /// <summary>An imported layout is kept under the default layout file at once.</summary>
    private void ConfigApplied(string path, bool markSaved)
    {
        Save(path, markSaved);
    }

    private void ResetChannelData()
    {
        _loggingChannelManager = new ChannelRegistry();
    }

    private void UpdateLayout()
    {
        foreach (WindowLayoutState group in layoutGroups)
        {
            group.Owner = this;
            int index = 0;
            foreach (TabItem2 tab in group.uiLayouts.OrderBy(tab => tab.Index))
            {
                tab.Index = index++;
                tab.jip = group;
            }
        }
    }

    /// <summary>
    /// The first group of the file is the user's own (Dynamic) group; every other kind gets a
    /// predefined group of its own.
    /// </summary>
    private void UpdateTabGroups()
    {
        _tabGroups.Clear();
        foreach (LayoutGroupKind kind in Enum.GetValues<LayoutGroupKind>())
        {
            WindowLayoutState group;
            if (kind == LayoutGroupKind.Dynamic)
                group = layoutGroups[0];
            else
                group = new WindowLayoutState { Name = kind.ToString(), IsLayoutPredefined = true, Owner = this };
            _tabGroups[kind] = group;
        }
    }

    private void UpdateSelection()
    {
        lock (_updateLock)
        {
            _isUpdating = true;
            if (!_tabGroups.TryGetValue(_tabIndex, out _selectedDevice))
                _selectedDevice = null;
            // A group always holds a page (the tab bar never deletes the last one), which the
            // canvas reads without a check: an empty group, such as a fresh layout's, gets one.
            if (_selectedDevice != null && _selectedDevice.uiLayouts.Count == 0)
                _selectedDevice.AddTab(new TabItem2 { Name = "1", IsLayoutPredefined = _selectedDevice.IsLayoutPredefined });
            _selectedTab = _selectedDevice?.uiLayouts.OrderBy(tab => tab.Index).FirstOrDefault();
            _isUpdating = false;
        }
    }
}
