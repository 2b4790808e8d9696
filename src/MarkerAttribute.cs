using System;

/// <summary>
/// Marks attribute classes and the types the compiler embeds in the assembly itself (as on
/// ByteSequenceAttribute); it carries nothing.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
internal sealed class MarkerAttribute : Attribute
{
}
