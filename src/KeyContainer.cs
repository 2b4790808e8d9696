/*
 * Stores a PolicyHandler that is either taken from a SourceHolder, which must report IsAvailable,
 * or given directly, in which case its source must hold a non-null value. If either check fails,
 * ArgumentException is thrown before the field is set.
 */
#pragma warning disable

using System;

internal sealed class KeyContainer
{
    private readonly PolicyHandler handler;

    public KeyContainer(SourceHolder staticKeyParameters)
    {
        if (!staticKeyParameters.IsAvailable())
        {
            throw new ArgumentException(message: StringTable.Get(2071133731), paramName: StringTable.Get(2071134149));
        }
        this.handler = staticKeyParameters.GetHandler();
    }

    public KeyContainer(PolicyHandler staticPrivateKeyParameters)
    {
        if (staticPrivateKeyParameters.GetSource().GetValue() == null)
        {
            throw new ArgumentException(message: StringTable.Get(2071134192), paramName: StringTable.Get(2071134099));
        }
        this.handler = staticPrivateKeyParameters;
    }
}
