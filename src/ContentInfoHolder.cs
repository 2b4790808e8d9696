/// <summary>
/// Holds a required context binding and an optional descriptor. It builds a FilterResolver over the
/// attributes only when an attribute array is given; otherwise the resolver stays null.
/// </summary>
internal sealed class ContentInfoHolder : AdapterBase {
    private readonly ContextBinding2 binding;
    private readonly ContentDescriptor descriptor;
    private readonly BaseWrapper2 resolver;
    public ContentInfoHolder(ContextBinding2 binding, ContentDescriptor descriptor, AttributeAdapter[] attributes) {
        this.binding = binding ?? throw new System.ArgumentNullException(StringTable.Get(2071194899));
        this.descriptor = descriptor;
        resolver = attributes == null ? null : new FilterResolver(attributes);
    }
}
