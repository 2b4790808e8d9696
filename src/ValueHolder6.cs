internal sealed class ValueHolder6 : AdapterBase {
    private readonly DataNode identifier;
    private readonly AdapterBase value;
    public ValueHolder6(DataNode identifier, AdapterBase value) {
        if (identifier == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156889));
        }
        if (value == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156884));
        }
        this.identifier = identifier;
        this.value = value;
    }
    public AdapterBase Value {
        get => value;
    }
}
