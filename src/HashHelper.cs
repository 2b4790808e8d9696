/// <summary>
/// The hash code of an object, zero for null.
/// </summary>
internal static class HashHelper
{
    internal static int kti(object obj)
    {
        return obj == null ? 0 : obj.GetHashCode();
    }

    internal static int ComputeHashCode(object obj)
    {
        return kti(obj);
    }

    internal static int HashOf(object obj)
    {
        return kti(obj);
    }
}
