/// <summary>
/// Mode byte of a CCP START_STOP command.
/// </summary>
[System.Flags]
internal enum ResourceKindFlags : byte
{
    None = 0,
}
