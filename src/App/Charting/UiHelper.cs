namespace App.Charting
{
    /// <summary>FontHelper under the name that the windows use.</summary>
    public sealed class UiHelper : FontHelper
    {
        private UiHelper()
        {
        }
    }
}
