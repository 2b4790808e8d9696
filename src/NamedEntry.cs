using System;
using System.IO;

public partial class NamedEntry : IFormattable
{
    private string code;
    private bool descriptionLoaded;
    private string description;
    private DtcOrigin origin;
    private static StreamReader textReader1;
    private static StreamReader textReader2;
    private static StreamReader textReader3;
    private static StreamReader textReader4;
    private static StreamReader textReader5;
    private static StreamReader textReader6;
    private static StreamReader textReader7;
    private static StreamReader textReader8;
    private static StreamReader textReader9;
    private static StreamReader textReader10;
    private static StreamReader textReader11;
    private static StreamReader textReader12;
    private static StreamReader textReader13;
    private static StreamReader textReader14;
    private static StreamReader textReader15;
    private static StreamReader textReader16;
    private static StreamReader textReader17;

    public NamedEntry(string code, string description)
    {
        Code = code;
        Description = description;
    }

    public NamedEntry(string code, DtcOrigin origin)
    {
        Code = code;
        SetOrigin(origin);
    }

    /// <summary>
    /// Loads the description on first read and caches it. The loaded flag stops a repeat lookup
    /// when the loaded text comes back empty or null.
    /// </summary>
    public string Description
    {
        get
        {
            // A description given to the constructor is never replaced by the lookup.
            if (!string.IsNullOrEmpty(description) || descriptionLoaded)
                return description;
            description = LoadDescription(Code, GetOrigin());
            descriptionLoaded = true;
            return description;
        }
        private set
        {
            description = value;
        }
    }

    public override string ToString()
    {
        return ToString(TextTables2.Get(152197157), null);
    }

    /// <summary>
    /// A custom formatter from the provider takes precedence over the built-in formats.
    /// </summary>
    public virtual string ToString(string format, IFormatProvider formatProvider)
    {
        if (formatProvider != null)
        {
            ICustomFormatter formatter = formatProvider.GetFormat(GetType()) as ICustomFormatter;
            if (formatter != null)
                return formatter.Format(format, this, formatProvider);
        }
        if (format == StringTable.Get(2071181150))
            return Code;
        if (format == StringTable.Get(2071177485))
            return Description;
        // With no description only the code is shown, so no trailing separator appears.
        if (string.IsNullOrEmpty(Description))
            return Code;
        return Code + TextTables2.Get(1861971495) + Description;
    }

    /// <summary>
    /// The trouble code, such as P0101.
    /// </summary>
    public string Code { get; private set; }

    public DtcOrigin GetOrigin()
    {
        return origin;
    }

    private void SetOrigin(DtcOrigin value)
    {
        origin = value;
    }

    /// <summary>
    /// The code's text from the description table of its origin: Dtc/&lt;origin&gt;.txt beside the
    /// program, one "code&lt;TAB&gt;description" a line. Empty when the table or the code is missing.
    /// </summary>
    private static string LoadDescription(string code, DtcOrigin origin)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Dtc", origin + ".txt");
        if (string.IsNullOrEmpty(code) || !File.Exists(path))
        {
            return string.Empty;
        }
        foreach (string line in File.ReadLines(path))
        {
            int tab = line.IndexOf('\t');
            if (tab > 0 && string.Equals(line.Substring(0, tab), code, StringComparison.OrdinalIgnoreCase))
            {
                return line.Substring(tab + 1);
            }
        }
        return string.Empty;
    }
}
