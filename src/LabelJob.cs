/*
 * A job whose result is an item list of stored files, carrying a list of labels.
 */
using System.Collections.Generic;

internal sealed class LabelJob : JobBase<ItemList2<StoredFile>>
{
    public IList<string> labels;
}
