namespace App.Charting
{
    public sealed partial class ValueCell
    {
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
