namespace App.Charting
{
    /// <summary>
    /// Texts of the settings window.
    /// </summary>
    public static class Dictionary
    {
        public static string Imperial => "Imperial";
        public static string Metric => "Metric";
        public static string BasicAccessRole => "Basic";
        public static string AdvancedAccessRole => "Advanced";
        public static string PerformanceTargetSetDefaultUnitWarning => "The layout's values will be converted to ";
        public static string ColonSeparator => ":";
        public static string PairListHeaderWarning => "Unit (converted from):";
        public static string OpenParenthesis => " (";
        public static string PerformanceTargetSetDefaultUnitWarningQuestion => "Convert the layout to the new default unit type?";
        public static string WarningMessage => "Warning";
    }
}
