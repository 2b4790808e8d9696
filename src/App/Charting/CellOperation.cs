namespace App.Charting
{
    /// <summary>
    /// What a table edit does with the values it is given (pasted, typed or taken from the
    /// histogram). The histogram toolbar names the seven edits after its menu entries (Copy,
    /// CopyWithAxes, ...), in the order of the edits; those names share the edits' values. A
    /// plain paste sets the cells, and paste special takes the average.
    /// </summary>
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
        Copy = Set,
        CopyWithAxes = Add,
        CopyXAxis = Subtract,
        Clear = Multiply,
        CopyYAxis = AddPercent,
        Paste = Set,
        PasteSpecial = Average
    }
}
