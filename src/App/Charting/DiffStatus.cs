namespace App.Charting
{
    /// <summary>How an entry of one tune compares with the other tune.</summary>
    public enum DiffStatus
    {
        Unchanged,
        Changed,
        Modified,
        Added,
        Removed,
        Missing,
        Incompatible
    }
}
