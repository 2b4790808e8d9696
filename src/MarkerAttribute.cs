using System;

/// <summary>
/// Marks attribute classes ([Marker], [MarkerAttribute]).
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
internal sealed class MarkerAttribute : Attribute
{
}
