using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace App.Charting
{
    /// <summary>Puts text on the clipboard, retrying while another program holds it open.</summary>
    public static class ClipboardHelper
    {
        public static void SetText(string text)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    Clipboard.SetText(text ?? string.Empty);
                    return;
                }
                catch (COMException) when (attempt < 10)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public static void axhy(string text) => SetText(text);
    }
}
