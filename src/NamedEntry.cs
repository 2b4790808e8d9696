/*
 * Pairs a code with a description, which is either given outright or looked up on first use in a
 * text table chosen by the entry's DtcOrigin. Each origin's file is loaded once, under a lock,
 * into a shared case-insensitive dictionary, and later lookups read that cache. ToString offers
 * code-only, description-only and combined forms, and hands over to a custom formatter when the
 * format provider supplies one.
 */
using System;
using System.Collections.Generic;
using System.IO;

public partial class NamedEntry : IFormattable
{
    private string code;
    /// <summary>
    /// Marks that a lookup already ran, so a code missing from the table is not searched again on
    /// every read.
    /// </summary>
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

    public string Description
    {
        get
        {
            // A non-empty description, given or loaded, is returned as is; an empty one passed to
            // the constructor still triggers one lookup.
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

    public virtual string ToString(string format, IFormatProvider formatProvider)
    {
        if (formatProvider != null)
        {
            // A formatter for this entry's runtime type takes over all formatting, format string
            // included.
            ICustomFormatter formatter = formatProvider.GetFormat(GetType()) as ICustomFormatter;
            if (formatter != null)
                return formatter.Format(format, this, formatProvider);
        }
        // Plain string equality against fixed texts; any other format, null included, falls
        // through to the combined form.
        if (format == StringTable.Get(2071181150))
            return Code;
        if (format == StringTable.Get(2071177485))
            return Description;
        // Without a description only the code is shown, so no separator is left dangling.
        if (string.IsNullOrEmpty(Description))
            return Code;
        return Code + TextTables2.Get(1861971495) + Description;
    }

    public string Code
    {
        get { return code; }
        private set { code = value; }
    }

    /// <summary>
    /// The code as shown beside its description.
    /// </summary>
    public string il1I11iIIII1 => Code;

    public DtcOrigin GetOrigin()
    {
        return origin;
    }

    private void SetOrigin(DtcOrigin origin)
    {
        this.origin = origin;
    }

    private static readonly Dictionary<DtcOrigin, Dictionary<string, string>> descriptionTables = new Dictionary<DtcOrigin, Dictionary<string, string>>();

    /// <summary>
    /// The description of a code from the origin's table: the file DtcDescriptions.txt (or
    /// DtcDescriptions.&lt;origin&gt;.txt where one exists) beside the program, one "code,description"
    /// a line. A code the table lacks has no description.
    /// </summary>
    private static string LoadDescription(string code, DtcOrigin origin)
    {
        Dictionary<string, string> table;
        lock (descriptionTables)
        {
            // A table is cached even when no file exists or no line is valid, so a file added
            // later is not seen while the program runs.
            if (!descriptionTables.TryGetValue(origin, out table))
            {
                table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string file = Path.Combine(AppContext.BaseDirectory, "DtcDescriptions." + origin + ".txt");
                if (!File.Exists(file))
                {
                    file = Path.Combine(AppContext.BaseDirectory, "DtcDescriptions.txt");
                }
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadLines(file))
                    {
                        int comma = line.IndexOf(',');
                        // Only lines with a non-empty code before the first comma count. Later
                        // commas stay in the description, so "A1,x,y" maps A1 to "x,y", and a
                        // repeated code keeps its last line.
                        if (comma > 0)
                        {
                            table[line.Substring(0, comma).Trim()] = line.Substring(comma + 1).Trim();
                        }
                    }
                }
                descriptionTables.Add(origin, table);
            }
        }
        // A null code finds nothing rather than throwing.
        return code != null && table.TryGetValue(code, out string description) ? description : null;
    }
}
