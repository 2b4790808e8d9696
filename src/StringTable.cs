/// <summary>
/// Accessor for the program's hidden strings. Their table is not shipped and is not decoded here:
/// each member returns a neutral token made of the table's letter and the id (for example
/// "S2071172107"), so that keys built from them stay distinct.
/// </summary>
internal static class StringTable
{
    public static string Get(long id)
    {
        return "S" + id;
    }

    public static string vqk(long id)
    {
        return Get(id);
    }

    public static string Decode(long id)
    {
        return Get(id);
    }

    public static string GetString(long id)
    {
        return Get(id);
    }

    public static string GetStringResource(long id)
    {
        return Get(id);
    }

    public static string Lookup(long id)
    {
        return Get(id);
    }
}
