/*
 * An attribute applied at most once per module that stores an integer version in a public readonly
 * field.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
[CodeMarker]
internal sealed class ModuleVersionAttribute : Attribute
{
	public readonly int Version;
	public ModuleVersionAttribute(int version)
	{
		Version = version;
	}
}
