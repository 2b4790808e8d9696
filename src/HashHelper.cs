/// <summary>Null-safe hash codes of single objects.</summary>
internal static class HashHelper
{
    public static int HashOf(object value) => value == null ? 0 : value.GetHashCode();

    public static int kti(object value) => HashOf(value);
}
