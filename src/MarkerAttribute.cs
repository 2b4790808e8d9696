/// <summary>
/// Marks a type the compiler embeds in the assembly itself (as on ByteSequenceAttribute); it
/// carries nothing.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
internal sealed class MarkerAttribute : System.Attribute
{
}
