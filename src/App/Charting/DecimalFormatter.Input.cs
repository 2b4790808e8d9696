using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
    /// <summary>The entry filters of the decimal and range boxes and the clipboard of the table.</summary>
    public static partial class DecimalFormatter
    {
        public static double?[,] ReadClipboardValues()
        {
            return Clipboard.ContainsText() ? ParseValues(Clipboard.GetText()) : null;
        }

        /// <summary>Keeps only digits in a count-of-decimals box.</summary>
        public static void FilterInput(TextBox box, TextChangedEventArgs e) => Filter(box, KeepInteger(box.Text));
        public static void bbfk(TextBox box, TextChangedEventArgs e) => FilterInput(box, e);
        public static void ValidateInput(TextBox box, TextChangedEventArgs e) => FilterInput(box, e);
        public static void ValidateIntegerText(TextBox box, TextChangedEventArgs e) => FilterInput(box, e);

        /// <summary>Keeps only a signed decimal number in a range or value box.</summary>
        public static void ValidateDecimalText(TextBox box, TextChangedEventArgs e) => Filter(box, KeepDecimal(box.Text));
        public static void bbfi(TextBox box, TextChangedEventArgs e) => ValidateDecimalText(box, e);

        private static void Filter(TextBox box, string kept)
        {
            if (box == null || box.Text == kept)
                return;
            int caret = System.Math.Max(0, box.CaretIndex - (box.Text.Length - kept.Length));
            box.Text = kept;
            box.CaretIndex = System.Math.Min(caret, kept.Length);
        }
    }
}
