/// <summary>
/// The status of a <see cref="TreeNode"/>; each of these picks the node's status icon.
/// </summary>
public enum ItemStatus
{
    Unknown,
    Ok,
    Warning,
    Error
}
