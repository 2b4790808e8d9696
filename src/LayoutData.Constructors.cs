using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using App.Charting;


public sealed partial class LayoutData
{
    private List<WindowLayoutState> _layoutGroups = new List<WindowLayoutState>();
    private ChannelRegistry _loggingChannelManager = new ChannelRegistry();
    [System.Text.Json.Serialization.JsonIgnore]
    private readonly object _updateLock = new object();

    private TabItem2 _selectedTab;
    private WindowLayoutState _selectedDevice;
    private bool _isUpdating;
    private Dictionary<LayoutGroupKind, WindowLayoutState> _tabGroups = new Dictionary<LayoutGroupKind, WindowLayoutState>();
    private LayoutGroupKind _tabIndex = LayoutGroupKind.Logging;


    public enum ScaleMode { Light, Dark, UIScaling = Light, Resizing = Dark };


    /// <summary>
    /// These public properties are the serialized shape of a layout file; renaming them changes
    /// which JSON members are read back.
    /// </summary>
    public List<WindowLayoutState> layoutGroups
    {
        get { return _layoutGroups; }
        set { _layoutGroups = value; }
    }

    public ChannelRegistry loggingChannelManager
    {
        get { return _loggingChannelManager; }
        set { _loggingChannelManager = value; }
    }

    public ScaleMode uiScaleMode { get; set; }

    /// <summary>
    /// System.Text.Json uses this parameterless constructor when the file or text load deserializes
    /// a LayoutData, so it must stay free of UI access and reset work.
    /// </summary>
    public LayoutData()
    {
    }

    /// <summary>
    /// uiScaleMode has not been read from any input here, so the light toggle reflects its current
    /// value, not a saved one.
    /// </summary>
    public LayoutData(bool showWelcome)
    {
        ResetChannelData();
        
        if(showWelcome)
        {
            layoutGroups = new List<WindowLayoutState>();
            layoutGroups.Add(new WindowLayoutState());

            ShowScaleMode();
        }

        // These three updates run in this order on every path and expect layoutGroups to be set
        // already.
        UpdateLayout();
        UpdateTabGroups();
        UpdateSelection();
    }

    public LayoutData(string configfile, bool singleton = false, string configtext = null)
    {
        ResetChannelData();

        try 
        {
            // Rejects the case where both inputs are missing. The throw lands in the catch below,
            // which falls back to one empty group.
            if (string.IsNullOrEmpty(configfile) && string.IsNullOrWhiteSpace(configtext))
                throw new Exception("Input Configurations Not Valid");



            LayoutData incomingData;
            if (singleton)
            {
#if !WINDOWS
                throw new PlatformNotSupportedException();
#else
                // Import path: if the dialog is cancelled, the constructor returns early and skips
                // the toggle and the three updates.
                TabSelectionWindow window = new TabSelectionWindow(configfile, configtext);
                window.ShowDialog();
                if (window.DialogResult == true)
                {
                    List<TabItem2> tabsSelected = window.SelectedTabs.ToList();
                    incomingData = window.CardConfig;
                    // Indexes group 0, so an imported config with no groups throws here and takes
                    // the fallback path.
                    incomingData._layoutGroups[0].add(tabsSelected);
                    ConfigApplied(true);
                }
                else
                {
                    ConfigApplied(false);
                    return;
                }
#endif
            }
            else
            {
                string jsonString = string.Empty;
                // A file path wins when both a path and text are given; text is used only when the
                // path is empty.
                if (string.IsNullOrEmpty(configfile) && !string.IsNullOrWhiteSpace(configtext))
                    jsonString =  configtext;
                else if (!string.IsNullOrEmpty(configfile))
                    jsonString = File.ReadAllText(configfile);
                    
                // JSON "null" deserializes to null, and the next dereference then throws into the
                // fallback path.
                incomingData = JsonSerializer.Deserialize<LayoutData>(jsonString, JsonOptions.Options);
            }
            
            uiScaleMode = incomingData.uiScaleMode;

            // The list is taken from the incoming object as is, not copied.
            layoutGroups = incomingData.layoutGroups;

            // Keeps at least one group on success, matching the single group the fallback creates.
            if (layoutGroups.Count == 0)
            {
                layoutGroups.Add(new WindowLayoutState());
            }
            
            loggingChannelManager = incomingData.loggingChannelManager;


            if(singleton)
            {
                ConfigApplied(AppPaths.GetDefaultConfigPath(), false);
            }
        }
        catch (Exception ex)
        {
            // Any failure (missing file, bad JSON, error in the dialog config) is logged and
            // replaced by one empty group. uiScaleMode and loggingChannelManager keep whatever was
            // assigned before the failure.
            ErrorLog.LogHub.LogError(ex, ex.Message);
            layoutGroups = new List<WindowLayoutState>();
            layoutGroups.Add(new WindowLayoutState());
        }

        ShowScaleMode();

        UpdateLayout();
        UpdateTabGroups();
        UpdateSelection();
    }
}
