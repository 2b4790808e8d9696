using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace App.Charting
{
    public sealed partial class ExpressionDialog : Window
    {
        public ExpressionDialog(DialogMode mode, bool loadDynamic = false, bool loadMultipleLines = false, Action<List<string>> onSelected = null, string title = null)
        {
            DataContext = this;
            InitializeComponent();
            ParameterBrowser browser = new ParameterBrowser(mode, loadDynamic, loadMultipleLines);
            // onSelected is invoked without a null check, so callers using this path must pass a
            // callback. Each pick is queued on the dispatcher, so it runs once the browser's
            // selection event has finished.
            browser.ItemsSelected += names => base.Dispatcher.InvokeAsync(() => onSelected(browser.bhlr));
            base.SizeChanged += new SizeChangedEventHandler(browser.OnSizeChanged);
            Content = browser;
            Title = title == null ? string.Empty : title;
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;
            // Return dismisses the dialog as cancelled.
            this.DialogResult = false;
            this.Close();
        }
    }
}
