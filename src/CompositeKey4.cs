internal sealed partial class CompositeKey4 : fwz, bci
{
    private readonly int kind;
    private readonly bool marked;
    private System.Collections.Generic.IList<BlockCipherState2> states;
    private System.Collections.Generic.IList<ContextHandle> contexts;
    private readonly long limit;
    private long offset;
    private LookupKey key;

    public CompositeKey4(
        int kind,
        System.Collections.Generic.IList<BlockCipherState2> states,
        System.Collections.Generic.IList<ContextHandle> contexts,
        long offset,
        long limit)
        : base(true)
    {
        this.kind = kind;
        this.marked = false;
        // Both lists are copied into new List instances, so later changes to the caller's lists
        // leave this key unchanged. A null list makes the List constructor throw
        // ArgumentNullException.
        this.states = new System.Collections.Generic.List<BlockCipherState2>(states);
        this.contexts = new System.Collections.Generic.List<ContextHandle>(contexts);
        this.offset = offset;
        this.limit = limit;
        // bjsd runs only in this constructor, after every field is set. The private constructor
        // below also takes marked, and it skips this call.
        this.bjsd();
    }

    private CompositeKey4(
        int kind,
        System.Collections.Generic.IList<BlockCipherState2> states,
        System.Collections.Generic.IList<ContextHandle> contexts,
        long offset,
        long limit,
        bool marked)
        : base(true)
    {
        this.kind = kind;
        this.marked = marked;
        this.states = new System.Collections.Generic.List<BlockCipherState2>(states);
        this.contexts = new System.Collections.Generic.List<ContextHandle>(contexts);
        this.offset = offset;
        this.limit = limit;
    }

    public override bool Equals(object obj)
    {
        if (this == obj)
        {
            return true;
        }
        CompositeKey4 other = obj as CompositeKey4;
        if (other == null)
        {
            return false;
        }
        // The reference check comes first, then the four scalar fields. The two lists are compared
        // with knf only when all four match.
        return this.kind == other.kind
            && this.marked == other.marked
            && this.limit == other.limit
            && this.offset == other.offset
            && this.knf<BlockCipherState2>(this.states, other.states)
            && this.knf<ContextHandle>(this.contexts, other.contexts);
    }

    public override int GetHashCode()
    {
        // Folds the same six fields that Equals compares, one step at a time as hash = 31 * hash +
        // next field's hash, so the field order here changes the result.
        int hash = this.kind;
        hash = (31 * hash) + this.marked.GetHashCode();
        hash = (31 * hash) + ListHash<BlockCipherState2>(this.states);
        hash = (31 * hash) + ListHash<ContextHandle>(this.contexts);
        hash = (31 * hash) + this.limit.GetHashCode();
        hash = (31 * hash) + this.offset.GetHashCode();
        return hash;
    }

    private static int ListHash<T>(System.Collections.Generic.IList<T> list)
    {
        // Starts at 1 and folds in each element, with null counting as 0. An empty list gives 1.
        // Elements hashing to 2 then 3 give 31 + 2 = 33, then 33 * 31 + 3 = 1026, so element order
        // matters.
        int h = 1;
        foreach (T item in list)
        {
            h = (31 * h) + (item == null ? 0 : item.GetHashCode());
        }
        return h;
    }
}
