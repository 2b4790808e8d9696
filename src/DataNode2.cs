/*
 * A tree node for an entry. It keeps a path, an inline flag, an optional parent, a long that is
 * read back as Offset, a list of children, and attributes held in an OrderedDictionary of
 * KeyedValue objects keyed by DwarfAttribute. One constructor makes a bare node; the other copies
 * an existing node under a new parent. Name is read from the name attribute once and then cached,
 * and GetValue unwraps the value of any attribute.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

internal partial class DataNode2 {
    private string cachedName;
    protected NodeOwner Owner;
    private DataNode2 parent;
    private NodePath path;
    private long windowSize;
    private bool inlineData;
    private List<DataNode2> children = new List<DataNode2>();
    private System.Collections.Specialized.OrderedDictionary attributes = new System.Collections.Specialized.OrderedDictionary();
    internal DataNode2(NodePath path, bool inlineData) {
        this.Assign(path);
        this.Assign(inlineData);
    }

    /// <summary>
    /// The copy takes the original's path, inline flag and attributes, keeping the original's key
    /// order and wrapping each attribute in a new KeyedValue built from the original's. Children
    /// and owner are not copied.
    /// </summary>
    internal DataNode2(DataNode2 parent, long lzssWindowSize, DataNode2 original) {
        this.Assign(parent);
        this.Assign(lzssWindowSize);
        this.Assign(original.GetPath());
        this.Assign(original.IsInline());
        System.Collections.IEnumerator enumerator = original.GetAttributes().Keys.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                object current = enumerator.Current;
                this.GetAttributes()[current] = new KeyedValue((KeyedValue)original.GetAttributes()[current]);
            }
        }
        finally {
            // Disposes the enumerator if it supports IDisposable, as a foreach loop would, even
            // when a copy step throws.
            System.IDisposable disposable = enumerator as System.IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }
    }

    public string Name {
        get {
            // An empty name is cached as well, so the lookup runs once; adding or changing the
            // name attribute later does not change Name.
            if (this.cachedName == null) {
                string name;
                if (this.GetAttributes().Contains(DwarfAttribute.name)) {
                    name = ((KeyedValue)this.GetAttributes()[DwarfAttribute.name]).Value.ToString();
                }
                else {
                    name = string.Empty;
                }

                this.cachedName = name;
            }

            return this.cachedName;
        }
    }
}

internal partial class DataNode2 {
    public DataNode2 Parent => parent;

    /// <summary>
    /// The entry's offset in its section.
    /// </summary>
    public long Offset => windowSize;

    public List<DataNode2> Children => children;

    public NodeOwner GetOwner() {
        return Owner;
    }

    internal void SetOwner(NodeOwner owner) {
        Owner = owner;
    }

    void Assign(NodePath value) {
        path = value;
    }

    void Assign(bool value) {
        inlineData = value;
    }

    void Assign(DataNode2 value) {
        parent = value;
    }

    void Assign(long value) {
        windowSize = value;
    }

    public NodePath GetPath() {
        return path;
    }

    /// <summary>
    /// True when the entry has children.
    /// </summary>
    public bool IsInline() {
        return inlineData;
    }

    public OrderedDictionary GetAttributes() {
        return attributes;
    }

    /// <summary>
    /// The value of an attribute, or null when the entry lacks it.
    /// </summary>
    public object GetValue(DwarfAttribute attribute) {
        return attributes.Contains(attribute) ? ((KeyedValue)attributes[attribute]).Value : null;
    }
}
