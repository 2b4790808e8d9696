/// <summary>
/// Renders the count from GetCount after a fixed prefix, using a format string taken from the
/// string table.
/// </summary>
internal sealed class TaggedValue : ChangeTracker {
    public override string ToString() {
        int result = GetCount();
        string text = StringTable.GetString(2071173227);
        return text + result.ToString(StringTable.GetString(2071170417));
    }
}
