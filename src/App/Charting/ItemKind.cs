namespace App.Charting
{
    /// <summary>
    /// The parameter browser's filter choices; their names are matched against the radio buttons'
    /// captions.
    /// </summary>
    public enum ItemKind
    {
        All,
        Characteristics,
        Measurements
    }
}
