using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The program's start: opens the main window with the file named by the first command-line
    /// argument, or with none. (Named ChartingApp, not App: a class App in namespace App.Charting
    /// would make every "App.Charting.X" that the markup compiler generates resolve App to the
    /// class.)
    /// </summary>
    public partial class ChartingApp : Application
    {
        protected override void OnStartup(StartupEventArgs e) {
            base.OnStartup(e);
            MainWindow2 window = new MainWindow2(e.Args.Length > 0 ? e.Args[0] : null);
            MainWindow = window;
            window.Show();
        }
    }
}
