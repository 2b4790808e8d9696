namespace App.Charting
{
    /// <summary>Which page of the side panel is open.</summary>
    public enum PanelMode
    {
        None,
        Hidden = None,
        First,
        Parameters = First,
        Second,
        Channels = Second
    }
}
