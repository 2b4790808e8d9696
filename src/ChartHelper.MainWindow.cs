/// <summary>
/// In the program, a null tune given to ChartHelper is the main window's tune.
/// </summary>
public static partial class ChartHelper
{
    static partial void CurrentTune(ref Tune tune)
    {
        if (tune == null)
        {
            tune = App.Charting.MainWindow2.GetTune();
        }
    }
}
