namespace App.Charting
{
    /// <summary>How an entry of one tune compares with the other tune.</summary>
    public enum DiffStatus
    {
        Unchanged,
        Changed,
        Added,
        Removed,
        Missing,
        Incompatible,
        /// <summary>The compare window's Changed under the name the parameter browser colours.</summary>
        Modified = Changed
    }
}
