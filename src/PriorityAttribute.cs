/*
 * Marks a class, struct, method, interface or delegate with a one-byte priority. The attribute may
 * appear once per target and is not inherited.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
[MarkerAttribute]
internal sealed class PriorityAttribute : Attribute
{
    public readonly byte Priority;

    public PriorityAttribute(byte priority)
    {
        Priority = priority;
    }
}
