/*
 * Wraps a normalized copy of a KeyBlock2 list and gives it value equality: nodes are equal when
 * entries match in count and order, with a matching hash.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class Node
{
    private static readonly List<string> knownNames = new List<string>()
    {
        StringTable.vqk(2071011488),
        StringTable.vqk(2071011370),
        StringTable.vqk(2071178585)
    };

    private readonly IList<KeyBlock2> entries;

    public Node(IList<KeyBlock2> blocks)
    {
        // Normalize gets a copy, not the caller's list; a null blocks throws ArgumentNullException
        // from the List constructor.
        entries = Normalize(new List<KeyBlock2>(blocks));
    }

    public override bool Equals(object obj)
    {
        if ((object)this == obj)
            return true;

        Node other = obj as Node;
        if (other == null)
            return false;

        IList<KeyBlock2> mine = GetEntries();
        IList<KeyBlock2> theirs = other.GetEntries();
        if (mine.Count != theirs.Count)
            return false;

        IEnumerator<KeyBlock2> left = mine.GetEnumerator();
        IEnumerator<KeyBlock2> right = theirs.GetEnumerator();
        while (left.MoveNext())
        {
            // Counts were checked equal, so right has an element for each left step.
            right.MoveNext();
            if (!object.Equals(left.Current, right.Current))
                return false;
        }
        return true;
    }

    public override int GetHashCode()
    {
        int hash = 1;
        foreach (KeyBlock2 entry in GetEntries())
            hash = unchecked(hash * 31 + (entry == null ? 0 : entry.GetHashCode()));
        return hash;
    }
}
