/// <summary>
/// Adapter keeping one Item3 name, built from a string by its public constructor.
/// </summary>
internal sealed class NamedValue2 : AdapterBase {
    private readonly Item3 name;
    private NamedValue2(Item3 name) {
        this.name = name;
    }
    public NamedValue2(string name) {
        this.name = new Item3(name);
    }
}
