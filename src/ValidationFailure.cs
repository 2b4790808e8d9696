internal sealed class ValidationFailure : AdapterBase {
    private readonly DataNode identifier;
    private readonly FilterFactory factory;
    public ValidationFailure(DataNode identifier, FilterFactory factory) {
        if (identifier == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156592));
        }
        if (factory == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156591));
        }
        this.identifier = identifier;
        this.factory = factory;
    }
    /// <summary>
    /// A ValidationFailure, or the SEQUENCE { identifier, name } it is written as.
    /// </summary>
    public static ValidationFailure GetInstance(object obj) {
        switch (obj) {
            case null:
                return null;
            case ValidationFailure failure:
                return failure;
        }
        BaseWrapper2 sequence = BaseWrapper2.GetInstance(obj);
        return new ValidationFailure(DataNode.GetInstance(sequence[0]), FilterFactory.GetInstance(sequence[1]));
    }
    public static readonly DataNode PrimaryValue = Resources2.GroupFChild4B;
    public static readonly DataNode SecondaryValue = Resources2.GroupFChild4A;
    public override string ToString() {
        return StringTable.GetStringResource(2071156506) + identifier.GetIdentifier() + StringTable.GetStringResource(2071176132);
    }
}
