using System;
using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The program's start: opens the main window with the file named by the first command-line
    /// argument, or with none.
    /// </summary>
    public partial class App : Application
    {
        [STAThread]
        public static void Main() {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }

        protected override void OnStartup(StartupEventArgs e) {
            base.OnStartup(e);
            MainWindow2 window = new MainWindow2(e.Args.Length > 0 ? e.Args[0] : null);
            MainWindow = window;
            window.Show();
        }
    }
}
