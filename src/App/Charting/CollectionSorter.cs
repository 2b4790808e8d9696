using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace App.Charting
{
    /// <summary>Sorts an observable collection in place, so its bindings follow the new order.</summary>
    public static class CollectionSorter
    {
        public static void Sort<T, TKey>(ObservableCollection<T> items, Func<T, TKey> key)
        {
            var ordered = items.OrderBy(key).ToList();
            for (int i = 0; i < ordered.Count; i++)
            {
                int current = items.IndexOf(ordered[i]);
                if (current != i)
                    items.Move(current, i);
            }
        }
    }
}
