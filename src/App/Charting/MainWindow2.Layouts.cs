/*
 * Part of the main window that recomputes which commands are enabled from the tune, data logger
 * and layout state, and runs the window's startup and layout file handling. Initialize builds the
 * services in a fixed order, picks a tune and a layout, and defers a layout file given at launch
 * until a usable tune and layout exist. Layout loads, reloads, saves and connection requests each
 * finish by calling UpdateControlStates, so the bound Is*Enabled properties follow every change.
 * The content view, predefined layouts and selected item live in static fields that every instance
 * shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using IxroTec.UIManagement;

namespace App.Charting;

public sealed partial class MainWindow2 : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Derives every bound enable and visibility flag from the current state; it does nothing until
    /// a data logger exists. The order matters, because later flags read IsRecordingEnabled,
    /// IsPlayingEnabled and IsStopEnabled after they are set.
    /// </summary>
    public void UpdateControlStates()
    {

        if (GetDataLogger() == null)
            return;

        // GetTune() is re-read on every use and may return null, so each flag guards it. Because
        // currentlyConnected implies a tune exists, flags that start with it can call GetTune()
        // without a further null check.
        var currentlyConnected = GetTune() != null && GetTune().IsConnected();

        var isBricks = GetTune() != null && currentlyConnected && GetTune().State == Tune.ConnectionState.Recovery;

        var isRecording = GetDataLogger().IsRecordingInProgress();
        var isPlaying = GetDataLogger().IsPlayingInProgress();

        // Recording needs a connected ECU outside Streaming mode and outside Recovery. In
        // Streaming mode this flag is always false.
        IsRecordingEnabled = GetDataLogger().GetMode() != AppMode.Streaming && currentlyConnected
            && !isRecording && !isBricks;

        // Playback is offered only in Playback mode while disconnected and idle. Outside Playback
        // mode this flag is always false.
        IsPlayingEnabled = GetDataLogger().GetMode() == AppMode.Playback
            && !isRecording && !currentlyConnected && !isPlaying;

        // Given the two flags above, this reduces to Streaming mode alone, because both of them
        // are false in that mode.
        var isStreamingIdle = !IsRecordingEnabled && !IsPlayingEnabled && GetDataLogger().GetMode() == AppMode.Streaming;

        // && binds tighter than ||, so Stop is enabled in exactly two cases. The first is
        // streaming (recording) mode while connected, with nothing playing and the ECU not in
        // Recovery. The second is playback mode while disconnected, with a playback in progress
        // and no recording. (isRecording and isPlaying stood swapped here, which left Stop off
        // while recording and while playing.)
        IsStopEnabled = isStreamingIdle && currentlyConnected && !isBricks && !isPlaying
            || (!IsRecordingEnabled && !IsPlayingEnabled && GetDataLogger().GetMode() == AppMode.Playback && !currentlyConnected) && isPlaying && !isRecording;

        // This simplifies to !IsStopEnabled. Both halves require !IsStopEnabled, and (R||P)
        // together with (!R&&!P) covers every case. For example, R=false, P=false, S=false gives
        // true through the second half.
        var predValue = (IsRecordingEnabled || IsPlayingEnabled) && !IsStopEnabled || (!IsRecordingEnabled && !IsPlayingEnabled && !IsStopEnabled);

        // This is true when nothing is playing and at least one host in any tab of the active
        // group passes IsHostActive.
        var hasActiveHosts = !GetDataLogger().IsPlayingInProgress()
            && GetLayout() != null && GetLayout().GetActiveGroup() != null
            && GetLayout().GetActiveGroup().uiLayouts.SelectMany(tab => tab.Hosts).Any(DelegateCache.Callbacks.IsHostActive);

        // Zoom stays usable during a stop-able session even when no host is active.
        IsZoomInAndOutEnabled = hasActiveHosts || IsStopEnabled;

        IsTuneOpenFunctionsEnabled = predValue;

        IsTuneFunctionsEnabled = predValue && GetTune() != null && GetTune().IsIxroTecTune();

        IsSetupWizardEnabled = GetTune() != null && GetTune().IsIxroTecTune();

        IsDefaultTuneCheckerButtonEnabled = GetTune() != null && GetTune().IsIxroTecTune() && !IsStopEnabled;

        IsComparisonTuneLoaded = GetTune() != null && GetTune().IsIxroTecTune()
            && GetComparisonTune() != null && GetComparisonTune().IsIxroTecTune();

        IsComparisonOfTunesEnabled = GetTune() != null && GetTune().IsIxroTecTune()
            && !IsStopEnabled;

        IsLogFunctionsEnabled = GetTune() != null && GetTune().IsIxroTecTune()
            && GetLayout() != null && predValue;

        // Both save-log and close-log come off while a playback runs, and while Stop is enabled.
        IsSaveLogFunctionEnabled = IsCloseLogFunctionEnabled = !GetDataLogger().IsPlayingInProgress() && predValue;

        IsLayoutFunctionsEnabled = GetTune() != null && GetTune().IsIxroTecTune() && predValue;

        // Layout edits are blocked during a resize, for predefined layouts, and while Stop is
        // enabled.
        IsLayoutChangeEnabled = GetLayout() != null && GetLayout().GetActiveGroup() != null && !GetLayout().GetActiveGroup().IsResizeInProgress && !GetLayout().GetActiveGroup().IsLayoutPredefined && !IsStopEnabled;

        IsImportLayoutsButtonEnabled = GetTune() != null && GetTune().IsIxroTecTune() && !IsStopEnabled && GetLayout() != null && GetLayout().GetActiveGroup() != null;

        IsVirtualMeasurementsEnabled = IsUserAlertsEnabled = GetTune() != null && GetTune().IsIxroTecTune() && !IsStopEnabled && GetLayout() != null && GetLayout().GetActiveGroup() != null;

        IsLayoutLoaded = GetLayout() != null && GetLayout().GetActiveGroup() != null && !IsStopEnabled;

        IsLayoutContextAndButtonsEnabled = GetLayout() != null && GetLayout().GetLayoutSelector() == LayoutGroupKind.Dynamic;

        IsConnectEnabled = !currentlyConnected
            && GetTune() != null && GetTune().IsIxroTecTune()
            && GetLayout() != null && !IsStopEnabled;

        IsDisconnectEnabled = currentlyConnected;

        IsCrankCamOffsetWizardOperationEnabled = currentlyConnected;

        // Read and Write both need a connection and no stop-able session, and Read is also blocked
        // in Recovery. Write is not blocked in Recovery.
        IsReadEnabled = currentlyConnected && predValue && !isBricks;

        IsDtcsEnabled = currentlyConnected && !isBricks;

        IsWriteEnabled = currentlyConnected && predValue;

        IsLiveTuningOperationEnabled = currentlyConnected && !isBricks;

        IsLiveTuningTurnedOn = GetTune() != null && GetTune().IsLiveTuningUpdateMode();

        IsCanConfigEnabled = IsStandaloneDataLoggingConfigEnabled = GetTune() != null
            && GetTune().IsIxroTecTune() && GetLayout() != null && GetLayout().GetActiveGroup() != null && !IsStopEnabled;

        // This reads GetTune() without a null check, and that relies on currentlyConnected being
        // true only when a tune exists.
        IsThrottleCalibrationEnabled = currentlyConnected && GetTune().IsIxroTecTune()
            && GetLayout() != null && GetLayout().GetActiveGroup() != null;

        IsTriggerScopeEnabled = GetTune() != null && GetTune().IsIxroTecTune()
            && predValue;

        IsAIAirflowFuelEnabled = GetTune() != null && GetTune().IsIxroTecTune()
            && predValue;

        IsUndoEnabled = GetTune() != null && GetTune().CanPerformUndo();
        // The tooltip includes the tune's undo count. For example, a count of 3 gives "Undo last 3
        // …", and the text falls back to a fixed string when there is no tune.
        UndoTooltip = GetTune() != null ? "Undo last " + GetTune().GetUndoCount().ToString() + " chages in tune file" : "Undo last change in tune file";

        // Each of the four context menus below is hidden for EV variants and when there is no
        // IxroTec tune.
        RefreshAppTitle();
        IsSetupWizardContextMenuVisible = GetTune() != null && GetTune().IsIxroTecTune() && GetTune().Variant != EcuMode.EV;
        IsCrankAndCamOffsetWizardContextMenuVisible = GetTune() != null && GetTune().IsIxroTecTune() && GetTune().Variant != EcuMode.EV;
        IsTriggerScopeContextMenuVisible = GetTune() != null && GetTune().IsIxroTecTune() && GetTune().Variant != EcuMode.EV;
        IsAIAirFuelContextMenuVisible = GetTune() != null && GetTune().IsIxroTecTune() && GetTune().Variant != EcuMode.EV;

    }

    /// <summary>
    /// The getter and setter use a static field, so every window instance shares one content view.
    /// </summary>
    public static LayoutCanvasControl GetContentView() => connectionService;
    private static void SetContentView(LayoutCanvasControl contentView) => connectionService = contentView;

    public static PredefinedLayoutParametersManager GetPredefinedLayouts() => predefinedLayouts;
    private static void SetPredefinedLayouts(PredefinedLayoutParametersManager manager) => predefinedLayouts = manager;

    public static ChildControlHost GetSelectedItem() => selectedItem;
    public static void SetSelectedItem(ChildControlHost item) => selectedItem = item;

    /// <summary>
    /// This is a custom event over the connectionStateChanged delegate field, which the methods
    /// below raise directly.
    /// </summary>
    public event EventHandler<bool> ConnectionStateChanged {
        add => connectionStateChanged += value;
        remove => connectionStateChanged -= value;
    }

    /// <summary>
    /// The event's accessors under the names other windows call them by.
    /// </summary>
    public void AddConnectionStateChanged(EventHandler<bool> handler) => ConnectionStateChanged += handler;
    public void RemoveConnectionStateChanged(EventHandler<bool> handler) => ConnectionStateChanged -= handler;

    /// <summary>
    /// Swaps the hosted view: the old view is removed from MainStackPanel before the field changes,
    /// and the new view is added in grid row 1.
    /// </summary>
    public void ShowContentView(LayoutCanvasControl contentView)
    {
        if (GetContentView() != null)
        {
            MainStackPanel.Children.Remove(GetContentView());
        }
        SetContentView(contentView);
        MainStackPanel.Children.Add(GetContentView());
        Grid.SetRow(GetContentView(), 1);

        GetDataLogger().SetEditorControlActive(true);

        // Resize only once the panel has been laid out. Before that, its actual size is still
        // zero.
        if (MainStackPanel.ActualWidth > 0 && MainStackPanel.ActualHeight > 0)
        {
            ResizeLayout(0, 0);
        }
    }

    /// <summary>
    /// Startup sequence that must run on the UI thread, because it captures
    /// SynchronizationContext.Current and touches window elements.
    /// </summary>
    private void Initialize()
    {
        DataContext = this;
        SetInstance(this);

        string tuneFileToOpen = string.Empty;
        string layoutFileToOpen = string.Empty;

        // The launch path's extension decides whether it is opened as a tune or as a layout. Any
        // other extension is ignored.
        if (!string.IsNullOrWhiteSpace(pathOfLayoutFile))
        {
            var ext = Path.GetExtension(pathOfLayoutFile);
            if (ext == Localizer.GetText(2070956813))
            {
                tuneFileToOpen = pathOfLayoutFile;
            }
            else if (ext == Localizer.GetText(2070956857))
            {
                layoutFileToOpen = pathOfLayoutFile;
            }
        }

        RefreshAppTitle();

        // The culture is fixed before anything loads files or formats numbers.
        ApplyCulture();

        ErrorLog.ErrorLogger.Info(Localizer.GetText(2070956852) + DateTime.Now.Date.ToShortDateString());

        // Exceptions thrown anywhere in the domain are routed to OnUnhandledException from here
        // on.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

        //set as default main window
        Application.Current.MainWindow = this;

        //Bind logging keyboard input event
        Application.Current.MainWindow.KeyUp += OnKeyUp;
        // Key and text input are captured at window level and forwarded to the content view by the
        // handlers below.
        Application.Current.MainWindow.TextInput += OnTextInput;

        ThemeBrushes.SelectTheme(ThemeKind.Dark);
        AppStartup.Initialize();

        SetUiContext(SynchronizationContext.Current);

        // This rents 2500 value cells and hands them straight back before any file is loaded.
        ValueCell.ReturnRange(new List<ValueCell>(ValueCell.RentRange(2500)));
        ProgressWindow.ShowWindow();
        ScaleSettings.Load();
        UnitConverter.LoadUnits();
        UnitConverter.LoadConversions();
        GroupFactory.Initialize();

        // Preferences must exist before the tune choice below, which reads lastOpenedTuneFile.
        SetUserPreferences(new UserPreferencesManager(AppPaths.GetUserPreferencesFile()));
        SetPredefinedLayouts(new PredefinedLayoutParametersManager(AppPaths.GetPredefinedLayoutsFile()));

        // A tune given at launch wins and becomes the remembered path. Otherwise a remembered
        // value equal to the localized text opens an empty-path tune, and any other non-blank
        // value reopens that file. With none of these, no tune is created.
        if (!string.IsNullOrWhiteSpace(tuneFileToOpen))
        {
            SetTune(new Tune(tuneFileToOpen, false, null));
            GetUserPreferences().SetTuneFilePath(tuneFileToOpen);
        }
        else if (GetUserPreferences().lastOpenedTuneFile == Localizer.GetText(2070991274))
        {
            SetTune(new Tune(string.Empty, false, null));
        }
        else if (!string.IsNullOrWhiteSpace(GetUserPreferences().lastOpenedTuneFile))
        {
            SetTune(new Tune(GetUserPreferences().lastOpenedTuneFile, false, null));
        }

        // These subscriptions are made only for the tune created here. A tune set later needs its
        // own.
        if (GetTune() != null)
        {
            GetTune().VerifyIsEldevoTune();
            GetTune().ConnectionStateChanged += PostConnectionStatus;
            GetTune().DtcsPresenceChanged += SetDtcsPresent;
            GetTune().RefreshRequested += InvokeRefreshUi;
        }

        SetWorkspace(new ThemeService());
        // The data logger is created only after the tune, and its settings come from the
        // preferences loaded above.
        SetDataLogger(new ChartController());

        GetDataLogger().PopulateSupportedInterfaces();
        GetDataLogger().SetDesiredUiUpdateFps(GetUserPreferences().DesiredUiUpdateFps);
        GetDataLogger().SetLogFileRunningInLoop(GetUserPreferences().IsLogFileRunningInLoop);

        SetSignalSource(new CalibrationService(AppPaths.GetCalibrationFile()));
        SetCatalog(new Catalog(AppPaths.GetCatalogFile()));
        // Recordings compute the saved virtual measurements from the start, as after an editor save.
        GetDataLogger().agsk(GetCatalog().akrg().Values.ToArray());

        // With an IxroTec tune the body is shown and a layout is always set: the default layout
        // file if it exists, otherwise a new LayoutData(true). Without one, the splash screen
        // stays up.
        if (GetTune() != null && GetTune().IsIxroTecTune())
        {
            AlertService.Configure(GetTune().Variant);

            bodyGrid.Visibility = Visibility.Visible;
            SplashScreenGrid.Visibility = Visibility.Collapsed;

            if (File.Exists(AppPaths.GetDefaultLayoutFile()))
            {
                layoutFilePath = AppPaths.GetDefaultLayoutFile();
                SetLayout(new LayoutData(layoutFilePath, false, null));
                GetLayout().VisualizeTabControlProperties(false);
                GetUserPreferences().SetLayoutFilePath(layoutFilePath);
                RefreshLayoutView();
            }
            else
            {
                SetLayout(new LayoutData(true));
                GetLayout().VisualizeTabControlProperties(false);
                RefreshLayoutView();
            }

            RefreshAppTitle();
            SetDashboard(new Dashboard(GetTune()));
        }
        else
        {
            _isSplashScreen = true;
            bodyGrid.Visibility = Visibility.Collapsed;
            SplashScreenGrid.Visibility = Visibility.Visible;
        }

        // A layout file given at launch cannot load without an IxroTec tune and a layout, so it is
        // parked in isImportingLayout and pathOfLayoutFile for ApplyPendingLayoutPath to pick up
        // later.
        if (!string.IsNullOrWhiteSpace(layoutFileToOpen))
        {
            if (GetLayout() == null || GetTune() == null || !GetTune().IsIxroTecTune())
            {
                isImportingLayout = true;
                pathOfLayoutFile = layoutFileToOpen;
            }
        }

        if (!string.IsNullOrWhiteSpace(layoutFileToOpen) && GetLayout() != null && GetTune() != null && GetTune().IsIxroTecTune())
        {
            RunOperationAsync(layoutFileToOpen);
        }
        // Both layout menus are built from the same layout groups, which are read for the tune's
        // variant.
        if (GetTune() != null && GetTune().IsIxroTecTune())
        {
            Dictionary<LayoutGroupKind, List<TabSource>> layoutGroups = LayoutReader.ReadLayouts(GetTune().Variant);

            PopulateDynamicLayoutsMenu(layoutGroups);
            PopulatePredefinedLayoutsMenu(layoutGroups);
        }
    }

    /// <summary>
    /// Clamps width and height separately to the desktop work area. A window that already fits is
    /// left alone.
    /// </summary>
    private void FitWindowToWorkArea()
    {
        Rect workArea = SystemParameters.WorkArea;
        // Adjust window width and height to fit within visible work area
        if (workArea.Width < this.Width)
        {
            workArea = SystemParameters.WorkArea;
            this.Width = workArea.Width;
        }
        workArea = SystemParameters.WorkArea;
        if (workArea.Height < this.Height)
        {
            workArea = SystemParameters.WorkArea;
            this.Height = workArea.Height;
        }
    }

    /// <summary>
    /// Forces en-US with '.' for decimals and ',' for grouping on the current thread's culture and
    /// UI culture, so parsing does not depend on the system locale.
    /// </summary>
    private void ApplyCulture()
    {
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

        Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
        Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = ",";

        Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ".";
        Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberGroupSeparator = ",";
    }

    private void OnTextInput(object sender, TextCompositionEventArgs e)
    {
        // Empty input and a single space are dropped before reaching the view.
        if (string.IsNullOrEmpty(e.Text) || e.Text.ToLower() == " ")
            return;

        if (GetContentView() == null)
            return;//only required to handle textinput on active view

        // Ctrl+'.' is swallowed here and never reaches the view.
        if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Text == ".")
        {
            return;
        }
        GetContentView().OnTextInput(sender, e);
    }

    /// <summary>
    /// Key-up is forwarded to the view's OnKeyDown, and only while this window is active.
    /// </summary>
    private void OnKeyUp(object sender, KeyEventArgs e)
    {
        if (!IsActive) { return; } //do not handle key up events if window not active
        if (GetContentView() == null)
        {
            return;
        }

        GetContentView().OnKeyDown(sender, e);

        //arrow keys are consumed by the active view
        switch (e.Key)
        {
            case Key.Left:
            case Key.Up:
            case Key.Right:
            case Key.Down:
                // Marking arrow keys handled stops later handlers from also acting on them after
                // the view has used them.
                e.Handled = true;
                break;
            default:
                break;
        }
    }

    private void NotifyContentViewUpdate()
    {
        if (GetContentView() == null || GetLayout() == null)
            return;

        GetContentView().TabGroupPanel.UpdateComparisonLineColors();
    }

    /// <summary>
    /// GetLayout() must be non-null. The summary refresh is skipped when no summary panel exists.
    /// </summary>
    public void RefreshLayoutView()
    {
        GetLayout().SetPropertiesGridMaxLimit();

        if (layoutSummary != null)
        {
            layoutSummary.Refresh();
        }
    }

    public List<IChartHost> GetLayoutSections()
    {
        return GetLayout().GetAlertsForActiveTab(null);
    }

    private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {

        // The exception is logged first, and the log is flushed only when the runtime is about to
        // terminate.
        ErrorLog.ErrorLogger.Error(e.ExceptionObject, " received in Aaa_Interactions::OnUnhandledException()");

        if (e.IsTerminating)
        {
            ErrorLog.Flush();
        }

        throw new Exception();
    }

    /// <summary>
    /// Guards against a missing or non-IxroTec tune and an existing connection, reporting each case
    /// through a dispatcher callback.
    /// </summary>
    private void OnConnectRequested(object sender, RoutedEventArgs e)
    {
        if (GetTune() == null || !GetTune().IsIxroTecTune())
        {
            Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyNoTuneOnConnect));
            return;
        }

        if (GetTune().IsConnected())
        {
            Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyAlreadyConnected));
            return;
        }

        // Listeners get true before the request is queued. The connect outcome arrives
        // asynchronously in HandleConnectResult.
        connectionStateChanged?.Invoke(this, true);
        IsTryingToConnect = true;
        GetTune().SendRequest(new EcuRequest(EcuRequest.EcuCommand.ConnectWithRetries, new EcuRequest.EcuCallback(HandleConnectResult), false));
    }

    /// <summary>
    /// The data logger's device is dropped first, then the ECU disconnect is queued. Its callback
    /// raises false and refreshes the controls.
    /// </summary>
    public void Disconnect()
    {
        if (GetTune() == null || !GetTune().IsConnected())
        {
            Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyNotConnected));
            return;
        }

        GetDataLogger().DisconnectExistingConnectedDevice();
        connectionStateChanged?.Invoke(this, true);

        GetTune().SendRequest(new EcuRequest(EcuRequest.EcuCommand.DisconnectEcu, new EcuRequest.EcuCallback(OnConnectionRequestCompleted), false));
    }

    private void OnConnectionRequestCompleted(EcuRequest request)
    {
        connectionStateChanged?.Invoke(this, false);
        UpdateControlStates();
    }

    private void OnRefreshClick(object sender, RoutedEventArgs e)
    {
        ReloadLayout();
    }

    /// <summary>
    /// Replaces the layout with a new one whose dynamic group is emptied. The cleared
    /// layoutFilePath makes Apply fall back to Save As.
    /// </summary>
    public void ReloadLayout()
    {
        try
        {
            // This early return skips the UpdateControlStates call at the end of the method. An
            // exception does not skip it, because it is caught.
            if (GetTune() == null || !GetTune().IsIxroTecTune())
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyNoTuneOnReload));
                return;
            }

            LayoutData layout = new LayoutData(true);
            SetLayout(layout);
            GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].Clear();
            GetLayout().VisualizeTabControlProperties(true);
            layoutFilePath = string.Empty;
            ApplyPendingLayoutPath();
        }
        catch (Exception ex)
        {
            ErrorLog.ErrorLogger.Error(ex, Localizer.GetText(2070956185));
        }
        UpdateControlStates();
    }

    /// <summary>
    /// Consumes a layout path parked at startup exactly once. The flag and the path are reset even
    /// when the path is blank.
    /// </summary>
    private void ApplyPendingLayoutPath()
    {
        if (!isImportingLayout)
            return;

        if (!string.IsNullOrWhiteSpace(pathOfLayoutFile))
        {
            RunOperationAsync(pathOfLayoutFile);
        }
        isImportingLayout = false;
        pathOfLayoutFile = null;
    }

    private void OnResetClick(object sender, RoutedEventArgs e)
    {
        OpenLayoutFile(string.Empty);
    }

    /// <summary>
    /// An empty path opens a file dialog, and cancelling it changes nothing. Errors are logged, and
    /// the controls are refreshed unless the tune guard returns first.
    /// </summary>
    public void OpenLayoutFile(string filePath)
    {
        try
        {
            if (GetTune() == null || !GetTune().IsIxroTecTune())
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyNoTuneOnOpen));
                return;
            }

            if (string.IsNullOrWhiteSpace(filePath))
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = Localizer.GetText(2070956126);
                openFileDialog.InitialDirectory = GetUserPreferences().GetLastUsedLayoutsFolder();

                if (openFileDialog.ShowDialog().GetValueOrDefault())
                {
                    GetUserPreferences().SetLastUsedLayoutsFolder(Path.GetDirectoryName(openFileDialog.FileName));
                    LoadLayoutFromFile(openFileDialog.FileName);
                }
            }
            else
            {
                LoadLayoutFromFile(filePath);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.ErrorLogger.Error(ex, Localizer.GetText(2070956109));
        }
        UpdateControlStates();
    }

    /// <summary>
    /// An invalid file leaves the current layout in place, but the pending import and the control
    /// refresh still run.
    /// </summary>
    private void LoadLayoutFromFile(string filePath)
    {
        LayoutData layout = new LayoutData(filePath, true, null);
        if (layout.IsValid())
        {
            SetLayout(layout);
            GetLayout().VisualizeTabControlProperties(true);
            GetUserPreferences().SetLayoutFilePath(filePath);
            layoutFilePath = filePath;
            RefreshLayoutView();
            bodyGrid.Visibility = Visibility.Visible;
        }
        ApplyPendingLayoutPath();
        UpdateControlStates();
    }

    /// <summary>
    /// A layout loaded from a resource records the default layout file as its path, so Apply later
    /// saves to that file.
    /// </summary>
    public void LoadLayoutFromResource(string resourceName)
    {
        LayoutData layout = new LayoutData(null, true, resourceName);
        if (layout.IsValid())
        {
            SetLayout(layout);
            GetLayout().VisualizeTabControlProperties(true);
            GetUserPreferences().SetLayoutFilePath(AppPaths.GetDefaultLayoutFile());
            layoutFilePath = AppPaths.GetDefaultLayoutFile();
            RefreshLayoutView();
            bodyGrid.Visibility = Visibility.Visible;
        }
        ApplyPendingLayoutPath();
        UpdateControlStates();
    }

    /// <summary>
    /// One non-blank name is enough to open the dialog. GetLayout() must be non-null when the user
    /// confirms.
    /// </summary>
    private void ShowTabSelectionDialog(string layoutName, string groupName)
    {
        if (string.IsNullOrWhiteSpace(layoutName) && string.IsNullOrWhiteSpace(groupName))
            return;

        TabSelectionWindow tabSelectionWindow = new TabSelectionWindow(layoutName, groupName);
        tabSelectionWindow.ShowDialog();

        if (tabSelectionWindow.DialogResult.GetValueOrDefault())
        {
            List<TabItem2> selectedTabs = tabSelectionWindow.SelectedTabs.ToList();
            // The chosen tabs replace the dynamic group's tab list rather than being appended to
            // it.
            GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].SetTabs(selectedTabs);
            // The tab bar is built again, as after the other imports, so the new tabs show.
            GetLayout().RebuildTabs();
            RefreshLayoutView();
            bodyGrid.Visibility = Visibility.Visible;
        }
        UpdateControlStates();
        NotifyContentViewUpdate();
    }

    /// <summary>
    /// Overwrites the remembered layout file. With no path yet, it defers to Save As.
    /// </summary>
    private void OnApplyLayoutClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (GetLayout() == null)
                return;

            if (string.IsNullOrEmpty(layoutFilePath))
            {
                OnSaveLayoutClick(sender, e);
                return;
            }

            if (!GetLayout().Save(layoutFilePath, true))
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyLayoutSaveFailed));
            }
        }
        catch (Exception ex)
        {
            ErrorLog.ErrorLogger.Error(ex, Localizer.GetText(2070956046));
        }
    }

    /// <summary>
    /// Cancelling the dialog does nothing. A successful save remembers the folder and the file, so
    /// a later Apply overwrites this file.
    /// </summary>
    private void OnSaveLayoutClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (GetLayout() == null)
                return;

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Localizer.GetText(2070956126);
            saveFileDialog.InitialDirectory = GetUserPreferences().GetLastUsedLayoutsFolder();

            if (!saveFileDialog.ShowDialog().GetValueOrDefault())
                return;

            if (GetLayout().Save(saveFileDialog.FileName, true))
            {
                GetUserPreferences().SetLastUsedLayoutsFolder(Path.GetDirectoryName(saveFileDialog.FileName));
                layoutFilePath = saveFileDialog.FileName;
                return;
            }

            Dispatcher.Invoke(new Action(DelegateCache.Callbacks.NotifyLayoutSaveAsFailed));
        }
        catch (Exception ex)
        {
            ErrorLog.ErrorLogger.Error(ex, Localizer.GetText(2070956046));
        }
    }
}
