namespace App.Charting
{
    /// <summary>
    /// Names a layout item can carry in place of a characteristic name, with a meaning of their
    /// own for the grid that shows the items.
    /// </summary>
    public static class CharacteristicKeys
    {
        /// <summary>
        /// An item with this name makes the parameter grid show a unit column.
        /// </summary>
        public const string UnitColumn = "#Unit";
    }
}
