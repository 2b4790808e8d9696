namespace App.Charting
{
    /// <summary>
    /// Accessor for the program's hidden user-interface strings. Their table is not shipped and is
    /// not decoded here: each member returns a neutral token made of the table's letter and the id
    /// (for example "L2071142922"), so that keys built from them stay distinct.
    /// </summary>
    internal static class Localizer
    {
        public static string Get(long id)
        {
            return "L" + id;
        }

        public static string vqk(long id)
        {
            return Get(id);
        }

        public static string GetString(long id)
        {
            return Get(id);
        }

        public static string Lookup(long id)
        {
            return Get(id);
        }

        public static string GetText(long id)
        {
            return Get(id);
        }
    }
}

// SettingWindow.xaml.cs imports a namespace of this name.
namespace Localizer
{
}
