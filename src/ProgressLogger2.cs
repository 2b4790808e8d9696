/*
 * A job over token lists with a public Lines field, null until it is assigned.
 */
using System.Collections.Generic;

internal sealed class ProgressLogger2 : JobBase<ItemList2<Token2>>
{
    public IList<string> Lines;
}
