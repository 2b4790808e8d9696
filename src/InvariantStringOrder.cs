internal static class InvariantStringOrder {
    /// <summary>
    /// Culture-invariant comparison, so ordering does not change with the user's locale.
    /// </summary>
    private static readonly System.Globalization.CompareInfo comparer = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;
}
