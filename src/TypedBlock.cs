/*
 * Payload carrying a type name, items and content. The item list is copied into a new List at
 * construction, so later changes to the caller's list do not reach it, while the content array is
 * kept as given.
 */
using System.Collections.Generic;

internal sealed class TypedBlock : PayloadBase
{
    private readonly string type;
    private readonly IList<PayloadItem> items;
    private readonly byte[] content;

    public TypedBlock(string type, IList<PayloadItem> items, byte[] content)
    {
        this.type = type;
        this.items = new List<PayloadItem>(items);
        this.content = content;
    }

    public string Type
    {
        get { return type; }
    }
}
