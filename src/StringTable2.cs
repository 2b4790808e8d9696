/// <summary>
/// Exposes seventeen static read-only string labels and a list of strings for other code to read.
/// None of these fields can be reassigned after type initialization.
/// </summary>
internal static class StringTable2 {
    public static readonly string Label01;
    public static readonly string Label02;
    public static readonly string Label03;
    public static readonly string Label04;
    public static readonly string Label05;
    public static readonly string Label06;
    public static readonly string Label07;
    public static readonly string Label08;
    public static readonly string Label09;
    public static readonly string Label10;
    public static readonly string Label11;
    public static readonly string Label12;
    public static readonly string Label13;
    public static readonly string Label14;
    public static readonly string Label15;
    public static readonly string Label16;
    public static readonly string Label17;
    public static readonly System.Collections.Generic.IList<string> LabelList;
}
