/// <summary>
/// Accessor for the program's hidden strings. Their table is not shipped and is not decoded here:
/// each member returns a neutral token made of the table's letter and the id (for example
/// "r1526044978"), so that keys built from them stay distinct. The letter is lower case: the log
/// loaders compare lower-cased file names with these endings.
/// </summary>
internal static class ResponseCacheTables
{
    public static string Get(long id)
    {
        return "r" + id;
    }

    public static string zeu(long id)
    {
        return Get(id);
    }

    public static string GetString(long id)
    {
        return Get(id);
    }

    public static string GetText(long id)
    {
        return Get(id);
    }

    public static string Lookup(long id)
    {
        return Get(id);
    }
}
