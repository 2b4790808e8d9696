namespace App.Charting
{
    /// <summary>
    /// Which axis of the 3D surface view a value axis is: the two table axes or the value axis.
    /// </summary>
    public enum AxisKind
    {
        X,
        Y,
        Z
    }
}
