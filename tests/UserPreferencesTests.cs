using System.IO;
using IxroTec.UIManagement;
using Xunit;

namespace Program.Tests;

[Collection("AppPaths root")]
public class UserPreferencesTests
{
    private static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "units-tests-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void UserPreferencesSaveAndLoadUnderTheAppPathsRoot()
    {
        AppPaths.RootFolder = TempFolder();
        var preferences = new UserPreferencesManager(AppPaths.GetUserPreferencesFile());
        preferences.SetDesiredPerformance(33);
        preferences.SetPreferedUnit("Boost", "psi");
        Assert.True(File.Exists(AppPaths.GetUserPreferencesFile()));

        var loaded = new UserPreferencesManager(AppPaths.GetUserPreferencesFile());
        Assert.Equal(33, loaded.DesiredUiUpdateFps);
        Assert.Equal("psi", loaded.GetPreferredUnit("Boost"));
        Assert.Null(loaded.GetPreferredUnit("Rpm"));
    }

    [Fact]
    public void PreferencesAcceptedBeforeATuneOpensAreSaved()
    {
        AppPaths.RootFolder = TempFolder();
        var preferences = new UserPreferencesManager(AppPaths.GetUserPreferencesFile());

        // The window's OK (OpenSettings_Click) on the splash screen, before any tune opens.
        preferences.SetAccessLevel(1, false);
        preferences.SetActiveAccessLevel(false);
        preferences.SavePreferencesFile();

        Assert.Equal(1, new UserPreferencesManager(AppPaths.GetUserPreferencesFile()).AccessLevel);
    }
}
