using System;

/// <summary>
/// Marks attribute classes ([CodeMarker]).
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
internal sealed class CodeMarkerAttribute : Attribute
{
}
