using System;
using System.IO;

/// <summary>
/// Folders and files of the program's own data.
/// </summary>
public static class AppPaths
{
    /// <summary>The layout that opens at start; an imported layout is kept here.</summary>
    public static string GetDefaultConfigPath()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Program", "Layouts");
        return Path.Combine(folder, "DefaultLayout.json");
    }
}
