/// <summary>
/// Queue bookkeeping with head, tail, mark and capacity positions. The setters do not check one
/// against another.
/// </summary>
internal sealed class BoundedQueue<T> : ItemList2<T>
{
    private int head;
    private int tail;
    private int mark;
    private int capacity;
    public int GetHead()
    {
        return head;
    }
    public void SetHead(int value)
    {
        head = value;
    }
    public int GetTail()
    {
        return tail;
    }
    public void SetTail(int value)
    {
        tail = value;
    }
    public int GetMark()
    {
        return mark;
    }
    public void SetMark(int value)
    {
        mark = value;
    }
    public int GetCapacity()
    {
        return capacity;
    }
    public void SetCapacity(int value)
    {
        capacity = value;
    }
    /// <summary>
    /// True once the head has moved past position 1. For example, head 2 gives true and head 1
    /// gives false.
    /// </summary>
    public bool HasSurplus()
    {
        return GetHead() > 1;
    }
    /// <summary>
    /// True while the head is still short of the tail, meaning some items remain between them.
    /// </summary>
    public bool IsBehindTail()
    {
        return GetHead() < GetTail();
    }
}
