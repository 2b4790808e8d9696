/*
 * Holds per-index state for a cipher profile: seed, salt, offset and index, plus a map of byte
 * arrays keyed by int. The public constructor creates a fresh map. The private one builds a
 * sibling at another index and offset that shares this instance's cache, profile, descriptor, seed
 * and salt. Equality and hashing ignore the cache, capacity and cacheKey.
 */
using System.Collections.Concurrent;

internal sealed class BlockCipherState2 : fwz, bci
{
    private byte[] seed;
    private readonly CipherProfile profile;
    private ProfileDescriptor descriptor;
    private int offset;
    private byte[] salt;
    private ConcurrentDictionary<int, byte[]> cache;
    private int capacity;
    private int index;
    private readonly bool ownsCache;
    private CacheKey2 cacheKey;

    internal BlockCipherState2(CipherProfile profile, ProfileDescriptor descriptor, int index, byte[] seed, int offset, byte[] salt, bool ownsCache) : base(true)
    {
        this.profile = profile;
        this.descriptor = descriptor;
        this.index = index;
        this.seed = ArrayHelper.bkyb(seed);
        this.offset = offset;
        this.salt = ArrayHelper.bkyb(salt);
        // capacity is 2 raised to blzu()+1; for example, blzu() of 4 gives 32, while the private
        // constructor's 1 << blzu() gives 16.
        capacity = 1 << (this.profile.blzu() + 1);
        cache = new ConcurrentDictionary<int, byte[]>();
        this.ownsCache = ownsCache;
    }

    private BlockCipherState2(BlockCipherState2 other, int index, int offset) : base(true)
    {
        profile = other.profile;
        descriptor = other.descriptor;
        this.index = index;
        seed = other.seed;
        this.offset = offset;
        salt = other.salt;
        capacity = 1 << profile.blzu();
        // The sibling shares this dictionary object, so entries added through one are visible
        // through the other; ownsCache stays false here.
        cache = other.cache;
        cacheKey = other.cacheKey;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
            return true;
        BlockCipherState2 other = obj as BlockCipherState2;
        if (other == null)
            return false;
        return index == other.index && offset == other.offset && ArrayHelper.ubt(seed, other.seed)
            && object.Equals(profile, other.profile) && object.Equals(descriptor, other.descriptor)
            && ArrayHelper.ubt(salt, other.salt);
    }

    public override int GetHashCode()
    {
        // Combines the same fields that Equals compares, so equal instances hash alike; the
        // arithmetic wraps on overflow in the default unchecked context.
        int hash = index;
        hash = 31 * hash + offset;
        hash = 31 * hash + ArrayHelper.ubt(seed);
        hash = 31 * hash + HashHelper.kti(profile);
        hash = 31 * hash + HashHelper.kti(descriptor);
        hash = 31 * hash + ArrayHelper.ubt(salt);
        return hash;
    }
}
