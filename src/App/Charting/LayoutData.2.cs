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
}
