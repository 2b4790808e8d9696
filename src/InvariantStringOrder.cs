internal static class InvariantStringOrder {
    /// <summary>
    /// Culture-invariant comparison, so ordering does not change with the user's locale.
    /// </summary>
    private static readonly System.Globalization.CompareInfo comparer = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;

    /// <summary>
    /// The full name of the object's type, used in error messages.
    /// </summary>
    internal static string usn(object obj) {
        return obj.GetType().FullName;
    }
}
