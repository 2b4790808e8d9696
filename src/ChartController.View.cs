using System;
using System.Threading.Tasks;
using App.Charting;

/// <summary>
/// The logger's calls into the main window's content view (WPF).
/// </summary>
public sealed partial class ChartController
{
    partial void PostToView(SeriesSnapshot snapshot, Tuple<SeriesSnapshot, SeriesSnapshot> series, bool force)
    {
        LayoutCanvasControl view = MainWindow2.GetContentView();
        MainWindow2 window = MainWindow2.GetInstance();
        if (view != null && window != null)
        {
            view.PostUpdate(window.GetLayoutSections(), snapshot.aywz, snapshot.aywy, series, this.chartData, force);
        }
    }

    partial void RefreshView(ref Task refresh)
    {
        refresh = this.RefreshContentViewAsync();
    }

    private async Task RefreshContentViewAsync()
    {
        await App.Charting.MainWindow2.GetContentView().RefreshAsync();
    }
}
