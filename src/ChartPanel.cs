/*
 * Builds a panel on a new canvas with grid size 16, then runs Initialize.
 */
using System.Windows.Controls;

public sealed partial class ChartPanel
{
    private Canvas canvas;
    private int gridSize = 16;

    public ChartPanel()
    {
        SetCanvas(new Canvas());
        Initialize();
    }
}
