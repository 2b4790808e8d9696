using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// A message for the user, shown on the window's thread.
    /// </summary>
    internal sealed class MessageContext
    {
        public string Text;

        public void Show()
        {
            MessageBox.Show(Text);
        }
    }
}
