using System.Collections.Generic;

/// <summary>
/// Adapter whose key parser is built from either a name collection or a set of nodes.
/// </summary>
internal sealed class CollectionSource : AdapterBase
{
    private readonly KeyParser parser;
    private CollectionSource(KeyParser parser) { this.parser = parser; }
    public CollectionSource(NameCollection elem) { this.parser = KeyParserFactory.Create(elem); }
    public CollectionSource(IReadOnlyCollection<Node2> elements) { this.parser = KeyParserFactory.Create(elements); }
}
