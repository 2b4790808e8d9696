internal sealed class SourceReader : AdapterBase {
    private readonly NameResolver resolver;
    private readonly NumberWrapper number;
    private readonly ChangeTracker tracker;
    public SourceReader(NameResolver resolver, NumberWrapper number, ChangeTracker tracker) {
        if (resolver == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158262));
        }
        if (number == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158253));
        }
        this.resolver = resolver;
        this.number = number;
        // The tracker is stored without a null check, unlike the resolver and number, so it may be
        // null here.
        this.tracker = tracker;
    }
    public static SourceReader GetInstance(object obj) {
        switch (obj) {
            case null:
                return null;
            case SourceReader reader:
                return reader;
            case IPosition position when position.GetKey() is BaseWrapper2 sequence:
                return new SourceReader(NameResolver.GetInstance(sequence[0]), NumberWrapper.GetInstance(sequence[1]), sequence.Count > 2 ? (ChangeTracker)sequence[2] : null);
        }
        throw new System.ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }
    /// <summary>
    /// The issuer and serial inside a tagged object.
    /// </summary>
    public static SourceReader Create(CertificateReader reader, bool declaredExplicit) {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x30));
    }
}
