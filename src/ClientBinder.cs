/*
 * Builds a binder from one buffer by taking a data node, a provider found by key, and a position
 * tracker.
 */
using System.Collections.Generic;
internal sealed class ClientBinder
{
    private readonly DataNode node;
    private readonly ProviderWrapper provider;
    private readonly IPositionTracker tracker;
    public ClientBinder(SecureBuffer buffer)
    {
        // The three GetElement calls run in field order, and a cast throws InvalidCastException if
        // an element has another type.
        node = (DataNode)buffer.GetElement();
        provider = ProviderWrapper.GetInstance(buffer.GetElement().GetKey());
        tracker = (IPositionTracker)buffer.GetElement();
    }
}
