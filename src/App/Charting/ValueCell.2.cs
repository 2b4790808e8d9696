namespace App.Charting
{
    public sealed partial class ValueCell
    {
        /// <summary>The cell's row and column in its grid (RangeStart and RangeEnd), or -1.</summary>
        public int Row => RangeStart ?? -1;

        public int Column => RangeEnd ?? -1;

        /// <summary>
        /// What a cell shows and how it is edited. The grids name some modes twice (a parameter
        /// grid's Numeric is the table's Number); such names share one value.
        /// </summary>
        public enum DisplayMode
        {
            Text,
            RawText,
            Integer,
            Number,
            Numeric = Number,
            Double = Number,
            TruncatedNumber,
            Options,
            List = Options,
            Selection = Options,
            Boolean,
            Picker,
            Button = Picker
        }
    }
}
