/*
 * A prompt window that opens with a given title and default text. OK stores the box text and marks
 * the result confirmed before closing. Cancel closes and leaves text null and confirmed false.
 * Callers should check GetConfirmed before trusting GetText.
 */
namespace App.Charting
{
    /// <summary>
    /// PromptDialog.xaml の相互作用ロジック
    /// </summary>
    public sealed partial class TextInputWindow : System.Windows.Window
    {
        private string text;
        private bool confirmed;

        public TextInputWindow(string defaultAnswer, string title)
        {
            InitializeComponent();

            Title = title;
            InputBox.Text = defaultAnswer;
        }

        public string GetText() { return text; }
        private void SetText(string value) { text = value; }

        public bool GetConfirmed() { return confirmed; }
        private void SetConfirmed(bool value) { confirmed = value; }

        private void OnOkClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The text is captured only on OK, so later edits or a cancel never change GetText.
            SetText(InputBox.Text);
            SetConfirmed(true);
            Close();
        }

        private void OnCancelClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }


    }
}
