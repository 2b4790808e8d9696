using System;
using System.IO;
using System.Linq;
using App.Charting;
using Xunit;

namespace Program.Tests;

/// <summary>
/// Layout files through LayoutData: open, save, reset.
/// </summary>
public class LayoutTests
{
    private const string LayoutFile = """
    {
      "layoutGroups": [
        {
          "Name": "Mine",
          "uiLayouts": [
            { "Name": "Fuel", "Index": 1, "IsLocked": true, "items": [ "{\"itemType\":1,\"serializedChildControl\":\"rpm\"}" ] },
            { "Name": "Spark", "Index": 0, "items": [] }
          ]
        }
      ],
      "loggingChannelManager": {
        "mandatoryChannels": {},
        "optionalChannels": { "rpm": { "loggedChannelName": "rpm", "loggingIntervalMs": 20, "interpolateChannel": false } }
      },
      "uiScaleMode": 1
    }
    """;

    private static string TempFile(string text = null)
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
        if (text != null)
            File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void LayoutFileOpensSavesAndOpensAgainUnchanged()
    {
        string first = TempFile(LayoutFile);
        string second = TempFile();

        LayoutData layout = new LayoutData(first, false, null);
        Assert.Equal(LayoutData.ScaleMode.Resizing, layout.uiScaleMode);
        layout.SetTabGroup(LayoutGroupKind.Dynamic);
        layout.GetLoggingOptions().IsEnabled = true;
        Assert.True(layout.Save(second, true));
        LayoutData reopened = new LayoutData(second, false, null);

        WindowLayoutState group = reopened.GetLayoutGroups()[LayoutGroupKind.Dynamic];
        Assert.Same(reopened.layoutGroups[0], group);
        Assert.Same(reopened, group.Owner);
        Assert.Equal("Mine", group.Name);
        Assert.Equal(new[] { "Spark", "Fuel" }, group.uiLayouts.OrderBy(t => t.Index).Select(t => t.Name));
        TabItem2 fuel = group.uiLayouts.Single(t => t.Name == "Fuel");
        Assert.True(fuel.IsLocked);
        Assert.Equal("{\"itemType\":1,\"serializedChildControl\":\"rpm\"}", Assert.Single(fuel.items));
        LoggingChannel rpm = reopened.loggingChannelManager.optionalChannels["rpm"];
        Assert.Equal(20, rpm.loggingIntervalMs);
        Assert.False(rpm.interpolateChannel);
        Assert.Equal(LayoutData.ScaleMode.Resizing, reopened.uiScaleMode);
        Assert.True(group.uiLayouts.Single(t => t.Name == "Spark").IsLocked);
        Assert.True(reopened.zhn("rpm"));
        Assert.False(reopened.zhn("map"));
    }

    [Fact]
    public void SelectedGroupShowsItsFirstTab()
    {
        LayoutData layout = new LayoutData(TempFile(LayoutFile), false, null);

        layout.SetTabGroup(LayoutGroupKind.Dynamic);

        Assert.Equal(LayoutGroupKind.Dynamic, layout.GetGroupKind());
        Assert.Equal("Spark", layout.GetCurrentPage().Name);
        Assert.False(layout.GetActiveGroup().IsLayoutPredefined);
        layout.SetTabGroup(LayoutGroupKind.Fuel);
        Assert.True(layout.GetActiveGroup().IsLayoutPredefined);
        Assert.True(layout.GetCurrentPage().IsLayoutPredefined);
        Assert.Empty(layout.GetCurrentPage().items);
    }

    [Fact]
    public void FreshLayoutOpensOnAPageAndTheUsersGroupGetsOneWhenChosen()
    {
        LayoutData layout = new LayoutData(true);

        Assert.NotNull(layout.GetCurrentPage());
        Assert.Empty(layout.layoutGroups[0].uiLayouts);
        layout.SetTabGroup(LayoutGroupKind.Dynamic);
        Assert.Same(Assert.Single(layout.layoutGroups[0].uiLayouts), layout.GetCurrentPage());
        Assert.False(layout.GetCurrentPage().IsLayoutPredefined);
    }

    [Fact]
    public void DeletingTheOtherTabsKeepsTheChosenOneAsTheFirstPage()
    {
        LayoutData layout = new LayoutData(TempFile(LayoutFile), false, null);
        layout.SetTabGroup(LayoutGroupKind.Dynamic);
        TabItem2 fuel = layout.GetActiveGroup().uiLayouts.Single(t => t.Name == "Fuel");

        layout.RemoveOtherLayouts(fuel);

        Assert.Same(fuel, Assert.Single(layout.layoutGroups[0].uiLayouts));
        Assert.Equal(0, fuel.Index);
        Assert.Same(fuel, layout.GetCurrentPage());
    }

    [Fact]
    public void ToolbarNamesAreTheEditorsCases()
    {
        // The histogram toggles' Tags in LayoutCanvasControl.xaml, parsed as the click handler does.
        Assert.Equal(HistogramOperation.Min, Enum.Parse<HistogramOperation>("Minimum"));
        Assert.Equal(HistogramOperation.Max, Enum.Parse<HistogramOperation>("Maximum"));
        Assert.Equal(ModeAction.SplitHorizontal, ModeAction.SideBySide);
        Assert.Equal(ModeAction.SplitVertical, ModeAction.Stacked);
        Assert.Equal(ModeAction.TableOnly, ModeAction.SingleView);
        Assert.Equal(ModeAction.ShowHistogram, ModeAction.ToggleHistogram);
    }

    [Theory]
    [InlineData("missing")]
    [InlineData("{ not json")]
    [InlineData("null")]
    public void UnreadableLayoutFallsBackToOneEmptyGroup(string content)
    {
        string path = content == "missing" ? TempFile() : TempFile(content);

        LayoutData layout = new LayoutData(path, false, null);

        Assert.Empty(Assert.Single(layout.layoutGroups).uiLayouts);
        Assert.NotNull(layout.GetLayoutGroups()[LayoutGroupKind.Dynamic]);
    }

    [Fact]
    public void ResetGivesOneEmptyGroupAndSaveToAnUnwritablePathFails()
    {
        LayoutData layout = new LayoutData(true);

        Assert.Empty(Assert.Single(layout.layoutGroups).uiLayouts);
        Assert.False(layout.Save(Path.Combine(TempFile("x"), "layout.json"), true));
    }

    [Fact]
    public void ImportedTabsAreNumberedAfterTheGroupsOwn()
    {
        LayoutData layout = new LayoutData(TempFile(LayoutFile), false, null);
        WindowLayoutState group = layout.GetLayoutGroups()[LayoutGroupKind.Dynamic];

        group.AppendTabs(new() { new TabItem2 { Name = "Idle" } });

        Assert.Equal(2, group.GetLastLayout().Index);
        Assert.Equal("Idle", group.GetLastLayout().Name);
    }
}

/// <summary>
/// The layout the program writes back on exit through the AppPaths root, which start-up reads.
/// </summary>
[Collection("AppPaths root")]
public class LayoutOnExitTests
{
    [Fact]
    public void LayoutSavedOnExitIsTheOneStartUpOpens()
    {
        AppPaths.RootFolder = Path.Combine(Path.GetTempPath(), "layout-tests-" + Path.GetRandomFileName());
        LayoutData layout = new LayoutData(true);
        layout.GetLayoutGroups()[LayoutGroupKind.Dynamic].AddTab(new TabItem2 { Name = "Boost" });

        Assert.True(layout.zhn(AppPaths.anku(), false));
        LayoutData reopened = new LayoutData(AppPaths.GetDefaultLayoutFile(), false, null);

        Assert.Equal("Boost", Assert.Single(reopened.GetLayoutGroups()[LayoutGroupKind.Dynamic].uiLayouts).Name);
    }

    [Fact]
    public void PredefinedTabsAreReadForTheGroupsOfTheEngineKind()
    {
        AppPaths.RootFolder = Path.Combine(Path.GetTempPath(), "layout-tests-" + Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(AppPaths.LayoutFolderPath, "Logging"));
        File.WriteAllText(Path.Combine(AppPaths.LayoutFolderPath, "Logging", "a.json"), "{ \"Name\": \"Boost\", \"items\": [] }");

        TabSource tab = Assert.Single(LayoutReader.ReadLayouts(EcuMode.ICE)[LayoutGroupKind.Logging]);

        Assert.Equal("Boost", tab.TabName);
        Assert.Empty(LayoutReader.ReadLayouts(EcuMode.EV));
    }
}
