using System;
using System.Globalization;
using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// Number formats by count of decimals ("0", "0.0", "0.00", ...) and the cell text of the
    /// table clipboard: rows on lines, points separated by tabs, as the table's copy writes them.
    /// </summary>
    public static partial class DecimalFormatter
    {
        /// <summary>The format for the count of decimals; none below one.</summary>
        public static string ToFormatString(this int decimals) => decimals <= 0 ? "0" : "0." + new string('0', decimals);

        public static string GetFormat(int decimals) => ToFormatString(decimals);
        public static string GetFormatString(int decimals) => ToFormatString(decimals);
        public static string GetDecimalPlaceDescriptor(int decimals) => ToFormatString(decimals);
        public static string bbfh(int decimals) => ToFormatString(decimals);

        /// <summary>The count of decimals a format shows: the digits after its point.</summary>
        public static int GetDecimalCount(this string format)
        {
            if (string.IsNullOrEmpty(format))
                return 0;
            int point = format.IndexOf('.');
            return point < 0 ? 0 : format.Skip(point + 1).TakeWhile(c => c == '0' || c == '#').Count();
        }

        public static int GetDecimals(string format) => GetDecimalCount(format);
        public static int GetDecimalPlaceNum(string format) => GetDecimalCount(format);
        public static int bnsk(string format) => GetDecimalCount(format);

        /// <summary>
        /// Reads copied cells as values[point, row]. Blank cells and cells that are no number in
        /// the current culture stay empty, so pasting leaves their targets as they were; null when
        /// the text holds no cells at all.
        /// </summary>
        public static double?[,] ParseValues(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            string[][] rows = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n').Select(line => line.Split('\t')).ToArray();
            int points = rows.Max(row => row.Length);
            double?[,] values = new double?[points, rows.Length];
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    if (double.TryParse(rows[y][x].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out double value))
                        values[x, y] = value;
                }
            }
            return values;
        }

        /// <summary>The text with every character dropped that an integer entry cannot hold.</summary>
        public static string KeepInteger(string text) => new string((text ?? string.Empty).Where(char.IsDigit).ToArray());

        /// <summary>
        /// The text with every character dropped that a decimal entry cannot hold: digits, one
        /// leading minus and one decimal separator of the current culture stay.
        /// </summary>
        public static string KeepDecimal(string text)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var kept = new System.Text.StringBuilder();
            bool hasSeparator = false;
            for (int i = 0; i < (text ?? string.Empty).Length; i++)
            {
                char c = text[i];
                if (char.IsDigit(c))
                    kept.Append(c);
                else if (c == '-' && kept.Length == 0)
                    kept.Append(c);
                else if (separator.Length == 1 && c == separator[0] && !hasSeparator)
                {
                    kept.Append(c);
                    hasSeparator = true;
                }
            }
            return kept.ToString();
        }
    }
}
