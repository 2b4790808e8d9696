/*
 * Holds a label and a number; Value reads and writes the number directly.
 */
#pragma warning disable

internal sealed class NumericHolder
{
    private string label;
    private double number;

    public double Value
    {
        get => number;
        set => number = value;
    }
}
