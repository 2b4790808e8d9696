/*
 * An attribute carrying one byte value; it may appear once on a class, struct, method, interface
 * or delegate and is not inherited.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
[Marker]
internal sealed class ComponentAttribute : Attribute
{
	public readonly byte Value;

	public ComponentAttribute(byte value)
	{
		Value = value;
	}
}
