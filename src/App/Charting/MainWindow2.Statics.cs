using System.Threading;
using IxroTec.UIManagement;

namespace App.Charting;

/// <summary>
/// The window's statics whose types are not WPF types. This part has no base list, so the test
/// flavour (net10.0, no WPF) gets MainWindow2 as a plain class holding them; with the other parts
/// it is the window.
/// </summary>
public sealed partial class MainWindow2
{
    /// <summary>
    /// These statics are shared by every instance of the window rather than held per window.
    /// </summary>
    private static MainWindow2 activeWindow;
    private static LayoutData deviceManager;
    private static Catalog dataLogger;
    /// <summary>
    /// A dashboard without a tune until one opens: its callers (the preferences' access-level
    /// check, the virtual-measurement editor) refresh it with no tune given.
    /// </summary>
    private static Dashboard tuneProject = new Dashboard(null);
    private static Tune selectedTune;
    private static Tune comparisonTune;
    private static Tune pendingTune;
    private static UserPreferencesManager userPreferences;
    private static SynchronizationContext uiContext;
    private static CalibrationService signalSource;
    private static ChartController layoutService;
    private static ThemeService workspace;

    /// <summary>
    /// All accessors are static and share one window instance. Go by the backing field each one
    /// returns, not by the accessor's name.
    /// </summary>
    public static MainWindow2 GetInstance() => activeWindow;
    private static void SetInstance(MainWindow2 window) => activeWindow = window;

    public static LayoutData GetLayout() => deviceManager;
    private static void SetLayout(LayoutData layout) => deviceManager = layout;

    public static Catalog GetCatalog() => dataLogger;
    private static void SetCatalog(Catalog catalog) => dataLogger = catalog;

    public static Dashboard GetDashboard() => tuneProject;
    private static void SetDashboard(Dashboard dashboard) => tuneProject = dashboard;

    public static Tune GetTune() => selectedTune;
    private static void SetTune(Tune tune) => selectedTune = tune;

    public static Tune GetComparisonTune() => comparisonTune;
    private static void SetComparisonTune(Tune tune) => comparisonTune = tune;

    public static Tune GetPendingTune() => pendingTune;
    private static void SetPendingTune(Tune tune) => pendingTune = tune;

    public static UserPreferencesManager GetUserPreferences() => userPreferences;
    private static void SetUserPreferences(UserPreferencesManager manager) => userPreferences = manager;

    public static SynchronizationContext GetUiContext() => uiContext;
    private static void SetUiContext(SynchronizationContext context) => uiContext = context;

    public static CalibrationService GetSignalSource() => signalSource;
    private static void SetSignalSource(CalibrationService source) => signalSource = source;

    public static ChartController GetDataLogger() => layoutService;
    private static void SetDataLogger(ChartController controller) => layoutService = controller;

    public static ThemeService GetWorkspace() => workspace;
    private static void SetWorkspace(ThemeService service) => workspace = service;
}
