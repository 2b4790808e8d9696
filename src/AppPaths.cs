using System;
using System.IO;

/// <summary>
/// Folders and files of the program, all under one root in the user's application-data folder.
/// Each getter creates the folder it names, so callers can write into it at once.
/// </summary>
public static class AppPaths
{
    private static string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), typeof(AppPaths).Assembly.GetName().Name);

    /// <summary>
    /// The root of every path below; set it to move all settings, tunes, logs and layouts elsewhere.
    /// </summary>
    public static string RootFolder
    {
        get { return root; }
        set { root = value; }
    }

    private static string Folder(string name)
    {
        string path = Path.Combine(root, name);
        Directory.CreateDirectory(path);
        return path;
    }

    private static string SettingsFile(string name)
    {
        return Path.Combine(Folder("Settings"), name);
    }

    public static string TuneFolderPath => Folder("Tunes");

    public static string LogFolderPath => Folder("Logs");

    public static string LayoutFolderPath => Folder("Layouts");

    public static string GetLogsFolder() => Folder("ApplicationLogs");

    public static string GetDataLogsFolder() => Folder("DataLogs");

    public static string GetDefaultOpenSaveTunesPath() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Tunes");

    public static string GetDefaultOpenSaveLogsPath() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Logs");

    /// <summary>Where an opened layout is kept at once: the default layout file, which start-up opens.</summary>
    public static string GetDefaultConfigPath() => GetDefaultLayoutFile();

    public static string GetUserPreferencesFile() => SettingsFile("UserPreferences.json");

    public static string GetUserPreferencesFilePath() => GetUserPreferencesFile();

    public static string GetPredefinedLayoutsFile() => SettingsFile("PredefinedLayoutParameters.json");

    public static string GetPredefinedLayoutParametersConfigFilePath() => GetPredefinedLayoutsFile();

    public static string GetCalibrationFile() => SettingsFile("Alerts.json");

    public static string GetCatalogFile() => SettingsFile("VirtualMeasurements.json");

    public static string GetDefaultLayoutFile() => Path.Combine(LayoutFolderPath, "Default.layout");

    public static string GetDefaultLayoutFilePath() => GetDefaultLayoutFile();

    /// <summary>
    /// The layout that follows the user's edits and is written back on exit: the default layout
    /// file, which start-up opens again.
    /// </summary>
    public static string GetDynamicLayoutPath() => GetDefaultLayoutFile();

    public static string anku() => GetDynamicLayoutPath();
}
