internal sealed class ElementSequence : AdapterBase {
    private readonly FilterResolver elements;
    private ElementSequence(BaseWrapper2 items) {
        // Rejects an empty wrapper, keeping the count at one or more for ToString.
        if (items.Count < 1) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071156189), StringTable.GetStringResource(2071155675));
        }
        elements = FilterResolver.Create(items, new System.Func<AdapterBase, AdapterBase>(ElementBase.Convert));
    }
    public ElementSequence(ElementBase element) {
        // A null element throws before the resolver is created, so the sequence always holds
        // exactly one element.
        elements = FilterResolver.Create((AdapterBase)(element ?? throw new System.ArgumentNullException(StringTable.GetStringResource(2071155670))));
    }
    public ElementSequence(ElementBase[] items) {
        // The null and null-element check comes before the length check, so a null array reports a
        // null argument rather than an empty one.
        if (ArrayHelper.IsNullOrContainsNull(items)) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071155661), StringTable.GetStringResource(2071170223));
        }
        if (items.Length < 1) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071156189), StringTable.GetStringResource(2071155704));
        }
        AdapterBase[] adapters = items;
        elements = FilterResolver.Create(adapters);
    }
    /// <summary>
    /// Reads element 0 without a count check; every constructor guarantees at least one element.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.GetStringResource(2071155703));
        builder.Append((object)elements[0]);
        for (int i = 1; i < elements.Count; i++) {
            builder.Append(StringTable.GetStringResource(2071176151));
            builder.Append((object)elements[i]);
        }
        return builder.ToString();
    }
}
