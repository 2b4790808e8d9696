/*
 * Wraps a collection whose items must all be DataSource2, built either from an existing wrapper or
 * from byte arrays.
 */
using System;

internal sealed class ByteArrayCollection : AdapterBase
{
    private readonly BaseWrapper2 items;

    private ByteArrayCollection(BaseWrapper2 items)
    {
        // Checks every item and throws on the first one that is not DataSource2, so a partly valid
        // collection is never stored.
        for (int i = 0; i != items.Count; i++)
        {
            if (!((object)items[i] is DataSource2))
            {
                throw new ArgumentException(StringTable.vqk(2071165421) + InvariantStringOrder.usn(items[i]));
            }
        }
        this.items = items;
    }

    public ByteArrayCollection(params byte[][] values)
    {
        // Each byte array is turned into an AdapterBase by DefaultProvider.nzj inside
        // FilterResolver.ayky.
        items = FilterResolver.ayky<byte[]>(values, new Func<byte[], AdapterBase>(DefaultProvider.nzj));
    }
}
