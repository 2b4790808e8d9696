/*
 * Clone returns a new SnapshotKey that takes its key pair and both state handles from this key's
 * getters through the private copy constructor.
 */
using System;

internal sealed partial class SnapshotKey : KeyedBase<DualKeyPair>, ICloneable
{
    private DualKeyPair keys;
    private StateHandle state;
    private StateHandle extraState;

    private SnapshotKey(SnapshotKey other)
    {
        keys = other.GetKeys();
        state = other.GetState();
        extraState = other.GetExtraState();
    }

    public object Clone()
    {
        return new SnapshotKey(this);
    }
}
