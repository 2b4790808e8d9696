using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Represents dictionary as array containing both key and value
/// </summary>
public sealed class SerializableDictionary<TKey, TValue>
{
    /// <summary>
    /// Collection of key value pairs
    /// </summary>
    private Entry[] _xmlKeyValuePairs;

    /// <summary>
    /// Generic dictionary
    /// </summary>
    private readonly IDictionary<TKey, TValue> _dictionary;

    /// <summary>
    /// Creates a serializable view of the given dictionary
    /// </summary>
    public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
    {
        // The dictionary is held by reference, so the getter of Entries reflects its contents at
        // the time of each read.
        _dictionary = dictionary;
    }

    /// <summary>
    /// Key value pairs (Dictionary equivalent)
    /// </summary>
    [XmlElement]
    public Entry[] Entries
    {
        get
        {
            if (_dictionary == null)
                return null;

            // A fresh array is built on every read; an empty dictionary gives an empty array, a
            // null one gives null.
            _xmlKeyValuePairs = new Entry[_dictionary.Count];

            int i = 0;
            foreach (KeyValuePair<TKey, TValue> kv in _dictionary)
                _xmlKeyValuePairs[i++] = new Entry { Key = kv.Key, Value = kv.Value };

            return _xmlKeyValuePairs;
        }

        set
        {
            // Throws on a null value, and only stores the entries; CopyTo must be called to move
            // them into a dictionary.
            _xmlKeyValuePairs = new Entry[value.Length];

            int i = 0;
            foreach (Entry kv in value)
                _xmlKeyValuePairs[i++] = kv;
        }
    }

    public void CopyTo(IDictionary<TKey, TValue> destination)
    {
        // Throws if Entries was never set and never read with a dictionary present; duplicate keys
        // keep the last value.
        foreach (Entry kv in _xmlKeyValuePairs)
            destination[kv.Key] = kv.Value;
    }

    /// <summary>
    /// Key value pair structure
    /// </summary>
    public struct Entry
    {
        /// <summary>
        /// Both key and value are written as XML attributes, so each type must serialize as a
        /// simple attribute value.
        /// </summary>
        [XmlAttribute]
        public TKey Key;

        [XmlAttribute]
        public TValue Value;
    }
}
