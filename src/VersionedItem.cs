/// <summary>
/// Base for configurable items that are ordered by major version, then by minor version, with
/// subclasses breaking any remaining tie through CompareSecondary.
/// </summary>
internal abstract class VersionedItem : IConfigurable, System.IComparable<VersionedItem> {
    protected internal readonly int Major;
    protected internal readonly int Minor;
    protected internal abstract int CompareSecondary(VersionedItem other);
    public abstract void Apply(ConfigContext context);
    public abstract int GetLength();
    protected internal VersionedItem(int major, int minor) {
        Major = major;
        Minor = minor;
    }
    /// <summary>
    /// A null other sorts first. Otherwise the differences decide the order: 2.1 against 1.9
    /// returns 1 from the majors, and 2.1 against 2.3 returns -2 from the minors.
    /// </summary>
    public int CompareTo(VersionedItem other) {
        if (other == null) {
            return 1;
        }
        if (Major != other.Major) {
            return Major - other.Major;
        }
        if (Minor != other.Minor) {
            return Minor - other.Minor;
        }
        return CompareSecondary(other);
    }
}
