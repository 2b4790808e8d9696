namespace App.Charting
{
    /// <summary>What a table edit does with the values it is given (pasted or typed).</summary>
    public enum CellOperation
    {
        None,
        Set,
        Add,
        Subtract,
        Multiply,
        AddPercent,
        AddHalfPercent,
        Average,
        Copy,
        CopyWithAxes,
        CopyXAxis,
        CopyYAxis,
        Clear,
        Paste,
        PasteSpecial
    }
}
