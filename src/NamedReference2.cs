/// <summary>
/// Adapter holding one name item, where the public constructor wraps a string in Item3.
/// </summary>
internal sealed class NamedReference2 : AdapterBase {
    private readonly Item3 name;
    private NamedReference2(Item3 name) {
        this.name = name;
    }
    public NamedReference2(string name) {
        this.name = new Item3(name);
    }
}
