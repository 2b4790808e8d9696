/*
 * A list of UIntPair with an ascending flag. A nested serializable cache holds one shared
 * comparison delegate slot and a single instance.
 */
using System.Collections.Generic;

public sealed class ComparableList : List<UIntPair> {
    private bool ascending;

    [System.Serializable]
    private sealed class ComparerCache {
        public static System.Comparison<UIntPair> Comparer;
        public static readonly ComparableList.ComparerCache Instance = new ComparableList.ComparerCache();
    }
}
