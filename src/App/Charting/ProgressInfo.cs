using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The message of a failed tune read, shown on the window's thread.
    /// </summary>
    internal sealed class ProgressInfo
    {
        public string Message;

        public void Show()
        {
            MessageBox.Show(Message);
        }
    }
}
