namespace App.Charting
{
    /// <summary>
    /// The parameter access levels a user can choose in the settings; higher values see more.
    /// </summary>
    public enum LogLevel2
    {
        Basic = 0,
        Advanced = 1,
    }
}
