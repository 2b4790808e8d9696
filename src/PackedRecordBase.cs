using System.Runtime.InteropServices;

/// <summary>
/// Base of the byte-packed protocol records. Only what ProtocolTypes.cs needs to build; the
/// ECU protocol part owns the full type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public abstract class PackedRecordBase
{
}
