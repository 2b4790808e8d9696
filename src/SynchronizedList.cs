/// <summary>
/// IList over an inner List guarded by a ReaderWriterLockSlim, where reads share the read lock,
/// changes take the write lock, and each call holds the lock only for its own work. Enumeration
/// walks a snapshot array, so changes made during a foreach neither throw nor appear in the loop.
/// TakeRange and DrainToArray read and remove under a single write lock, so no other thread sees
/// the list between the two steps.
/// </summary>
internal sealed class SynchronizedList<T> : System.Collections.Generic.IList<T>, System.Collections.Generic.ICollection<T>, System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable {
    /// <summary>
    /// Created with default settings, which forbid recursion. A RemoveWhere predicate or AddRange
    /// source that reads this list while the write lock is held throws LockRecursionException.
    /// </summary>
    private readonly System.Threading.ReaderWriterLockSlim syncLock = new System.Threading.ReaderWriterLockSlim();
    /// <summary>
    /// The field is readonly, yet the sized and copying constructors replace this default instance
    /// before use.
    /// </summary>
    private readonly System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();
    public SynchronizedList() {
    }
    public SynchronizedList(System.Collections.Generic.IEnumerable<T> collection) {
        // Copies the given sequence into a new list, so later changes to the source do not show up
        // here.
        items = new System.Collections.Generic.List<T>(collection);
    }
    public SynchronizedList(int capacity) {
        items = new System.Collections.Generic.List<T>(capacity);
    }
    public System.Collections.Generic.IEnumerator<T> GetEnumerator() {
        // ToArray copies under the read lock, so enumeration holds no lock while the caller loops.
        return ((System.Collections.Generic.IEnumerable<T>)ToArray()).GetEnumerator();
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public void Add(T item) {
        syncLock.EnterWriteLock();
        try {
            items.Add(item);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public void Clear() {
        syncLock.EnterWriteLock();
        try {
            items.Clear();
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public bool Contains(T item) {
        syncLock.EnterReadLock();
        try {
            return items.Contains(item);
        } finally {
            syncLock.ExitReadLock();
        }
    }
    public void CopyTo(T[] array, int arrayIndex) {
        syncLock.EnterReadLock();
        try {
            items.CopyTo(array, arrayIndex);
        } finally {
            syncLock.ExitReadLock();
        }
    }
    public bool Remove(T item) {
        syncLock.EnterWriteLock();
        try {
            return items.Remove(item);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    /// <summary>
    /// Returns how many items were removed, and the predicate runs inside the write lock.
    /// </summary>
    public int RemoveWhere(System.Predicate<T> match) {
        syncLock.EnterWriteLock();
        try {
            return items.RemoveAll(match);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    /// <summary>
    /// Count and the indexer take the lock separately, so a Count check followed by an index can
    /// see another thread's change in between.
    /// </summary>
    public int Count {
        get {
            syncLock.EnterReadLock();
            try {
                return items.Count;
            } finally {
                syncLock.ExitReadLock();
            }
        }
    }
    public bool IsReadOnly {
        get {
            return false;
        }
    }
    public int IndexOf(T item) {
        syncLock.EnterReadLock();
        try {
            return items.IndexOf(item);
        } finally {
            syncLock.ExitReadLock();
        }
    }
    public void Insert(int index, T item) {
        syncLock.EnterWriteLock();
        try {
            items.Insert(index, item);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public void RemoveAt(int index) {
        syncLock.EnterWriteLock();
        try {
            items.RemoveAt(index);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public T this[int index] {
        get {
            syncLock.EnterReadLock();
            try {
                return items[index];
            } finally {
                syncLock.ExitReadLock();
            }
        }
        set {
            syncLock.EnterWriteLock();
            try {
                items[index] = value;
            } finally {
                syncLock.ExitWriteLock();
            }
        }
    }
    public void AddRange(System.Collections.Generic.IEnumerable<T> collection) {
        syncLock.EnterWriteLock();
        try {
            items.AddRange(collection);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public void RemoveRange(int index, int count) {
        syncLock.EnterWriteLock();
        try {
            items.RemoveRange(index, count);
        } finally {
            syncLock.ExitWriteLock();
        }
    }
    public System.Collections.Generic.List<T> TakeRange(int index, int count) {
        syncLock.EnterWriteLock();
        System.Collections.Generic.List<T> range;
        try {
            // GetRange validates the range first, so a bad index or count throws before anything
            // is removed.
            range = items.GetRange(index, count);
            items.RemoveRange(index, count);
        } finally {
            syncLock.ExitWriteLock();
        }
        return range;
    }
    public T PeekFirst() {
        syncLock.EnterReadLock();
        try {
            // An empty list gives default(T) instead of throwing, which cannot be told apart from
            // a stored default value.
            return items.Count <= 0 ? default(T) : items[0];
        } finally {
            syncLock.ExitReadLock();
        }
    }
    public T PeekLast() {
        syncLock.EnterReadLock();
        try {
            return items.Count <= 0 ? default(T) : items[items.Count - 1];
        } finally {
            syncLock.ExitReadLock();
        }
    }
    public T[] ToArray() {
        syncLock.EnterReadLock();
        try {
            return items.ToArray();
        } finally {
            syncLock.ExitReadLock();
        }
    }
    /// <summary>
    /// The snapshot and the clear happen under one lock, so items added afterwards land in the next
    /// drain.
    /// </summary>
    public T[] DrainToArray() {
        syncLock.EnterWriteLock();
        T[] snapshot;
        try {
            snapshot = items.ToArray();
            items.Clear();
        } finally {
            syncLock.ExitWriteLock();
        }
        return snapshot;
    }
}
