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

internal abstract class UnitConstants
{
    public static readonly DataNode PrimaryType = ConstantTypes.rja;

    public static readonly DataNode SecondaryType = ConstantTypes.rkz;
}
