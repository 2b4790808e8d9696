using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The tune file that BrowseShellFile opens, handed to the progress runner.
    /// </summary>
    internal sealed class PathContext
    {
        public string Path;

        public MainWindow2 Owner;

        public void beqd(Window window)
        {
            Owner.LoadTuneFromPath(Path);
        }
    }
}
