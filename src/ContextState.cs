/*
 * Groups fields for one context; the constructor only creates outputBuffer, zeroValue starts as
 * NumberWrapper.zuw, and every other field keeps its default value.
 */
using System.Collections.Generic;

internal sealed class ContextState
{
    internal NumberWrapper zeroValue = NumberWrapper.zuw;
    internal VersionedSourceAdapter fieldInfo;
    internal EncodedWrapper pointState;
    internal ProviderWrapper signatureInfo;
    internal NumberWrapper nonceValue;
    internal NameCollection outputBuffer;
    internal ChangeTracker keyState;
    internal ExtensionTable randomSource;
    internal Projection primaryElement, secondaryElement;
    public ContextState() => outputBuffer = new NameCollection();
}
