namespace App.Charting
{
    /// <summary>What a table or curve view edits: the characteristic's values or an axis.</summary>
    public enum DataMode
    {
        Default,
        Table,
        Axis,
        X,
        Y
    }
}
