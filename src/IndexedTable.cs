/*
 * Holds four data nodes and four flags, all fixed at construction, along with lookup tables. The
 * tables index stored values by name and index scope dictionaries three ways: by name, by the
 * bytes of a data source, and by path. Name and path lookups ignore case, while aliases use the
 * default case-sensitive comparer. Each name or key dictionary has a companion list that can keep
 * an order the dictionary does not guarantee.
 */
using System;
using System.Collections.Generic;

internal sealed class IndexedTable
{
    private readonly DataNode _node1;
    private readonly DataNode _node2;
    private readonly DataNode _node3;
    private readonly DataNode _node4;
    private readonly bool _flag1;
    private readonly bool _flag2;
    private readonly bool _flag3;
    private readonly bool _flag4;
    private readonly Dictionary<string, StoredValue> _storedValues = new Dictionary<string, StoredValue>(StringComparer.OrdinalIgnoreCase);
    private readonly List<string> _storedNames = new List<string>();
    private readonly Dictionary<string, string> _aliases = new Dictionary<string, string>();
    private readonly Dictionary<string, ScopedDictionary> _scopesByName = new Dictionary<string, ScopedDictionary>(StringComparer.OrdinalIgnoreCase);
    private readonly List<string> _scopeNames = new List<string>();
    private readonly Dictionary<ByteKey, ScopedDictionary> _scopesByKey = new Dictionary<ByteKey, ScopedDictionary>();
    private readonly List<ByteKey> _scopeKeys = new List<ByteKey>();
    private readonly Dictionary<string, ScopedDictionary> _scopesByPath = new Dictionary<string, ScopedDictionary>(StringComparer.OrdinalIgnoreCase);

    internal IndexedTable(DataNode node1, DataNode node2, DataNode node3, DataNode node4, bool flag1, bool flag2, bool flag3, bool flag4)
    {
        _node1 = node1;
        _node2 = node2;
        _node3 = node3;
        _node4 = node4;
        _flag1 = flag1;
        _flag2 = flag2;
        _flag3 = flag3;
        _flag4 = flag4;
    }

    /// <summary>
    /// Compares data sources by the content of their bytes rather than by array reference. Two
    /// sources with equal bytes therefore find the same scope, and the hash is taken from the same
    /// contents so it stays consistent with Equals.
    /// </summary>
    private struct ByteKey : IEquatable<ByteKey>
    {
        private readonly byte[] _bytes;

        internal ByteKey(DataSource2 source)
        {
            _bytes = source.GetBytes();
        }

        public bool Equals(ByteKey other)
        {
            return ArrayHelper.AreEqual(_bytes, other._bytes);
        }

        public override bool Equals(object obj)
        {
            if (obj is ByteKey)
            {
                return Equals((ByteKey)obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return ArrayHelper.GetHashCode(_bytes);
        }
    }

    /// <summary>
    /// Captures a comparer and a value so that MatchesFirst can be passed as a predicate. Comparer
    /// must be set before the first call, or the call throws NullReferenceException.
    /// </summary>
    private sealed class FirstMatcher<T>
    {
        public IEqualityComparer<T> Comparer;
        public T Value;

        internal bool MatchesFirst(T item)
        {
            return Comparer.Equals(Value, item);
        }
    }

    /// <summary>
    /// Same idea as FirstMatcher, with the value held in Target.
    /// </summary>
    private sealed class SecondMatcher<T>
    {
        public IEqualityComparer<T> Comparer;
        public T Target;

        internal bool MatchesSecond(T item)
        {
            return Comparer.Equals(Target, item);
        }
    }
}
