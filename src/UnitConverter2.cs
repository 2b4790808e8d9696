using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

public static class UnitConverter2
{
    public static IDisplayable RootKey = KindTime.Defaults;

    public static Dictionary<IDisplayable, HashSet<IDisplayable>> Neighbors;

    public static List<ValueTuple<IDisplayable, IDisplayable>> Edges;
}
