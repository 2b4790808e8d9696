namespace App.Charting
{
    /// <summary>
    /// A tab that can be taken into a layout: its name, for the menus, and its saved JSON.
    /// </summary>
    public sealed class TabSource
    {
        public TabSource(string tabName, string jsonStr)
        {
            TabName = tabName;
            this.jsonStr = jsonStr;
        }

        public string TabName { get; }

        public string jsonStr { get; }

        public string ToJson() => jsonStr;
    }
}
