namespace App.Charting
{
    public sealed partial class ValueCell
    {
        /// <summary>The cell's row and column in its grid (RangeStart and RangeEnd), or -1.</summary>
        public int Row => RangeStart ?? -1;

        public int Column => RangeEnd ?? -1;

        /// <summary>The cell's row in its grid (RangeStart), or null while it is in no grid.</summary>
        public int? RowIndex => RangeStart;

        /// <summary>Styles the cell keeping its text alignment and with no scroll mark.</summary>
        public void ApplyStyle(System.Windows.Media.Brush background, System.Windows.Media.Brush foreground, System.Windows.Media.FontFamily fontFamily, double fontSize)
        {
            ApplyStyle(background, foreground, fontFamily, fontSize, null, false);
        }

        /// <summary>
        /// What a cell shows and how it is edited. The grids name some modes twice (the editor's
        /// Text is a cell's RawText; a parameter grid's Numeric, the editor's Double and a range
        /// cell's TruncatedNumber are the table's Number); such names share one value.
        /// </summary>
        public enum DisplayMode
        {
            Text,
            RawText = Text,
            Integer,
            Number,
            Numeric = Number,
            Double = Number,
            TruncatedNumber = Number,
            Options,
            List = Options,
            Selection = Options,
            Boolean,
            Picker,
            Button = Picker
        }
    }
}
