using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

/// <summary>
/// Display texts of enum values, taken from their [Description] attributes.
/// </summary>
public static partial class EnumDescriptions
{
    /// <summary>
    /// The description of a value, or its name where it has none. A value that is no single
    /// member of a [Flags] enum lists the descriptions of its set flags, one a line. With nameOnly
    /// the member name is given instead.
    /// </summary>
    public static string abmn(Enum value, bool nameOnly)
    {
        if (value == null)
        {
            return string.Empty;
        }
        Type type = value.GetType();
        if (!Enum.IsDefined(type, value) && type.IsDefined(typeof(FlagsAttribute), false))
        {
            ulong bits = Convert.ToUInt64(value);
            return string.Join(Environment.NewLine, Enum.GetValues(type).Cast<Enum>()
                .Where(flag => Convert.ToUInt64(flag) != 0 && (bits & Convert.ToUInt64(flag)) == Convert.ToUInt64(flag))
                .Select(flag => abmn(flag, nameOnly)));
        }
        string name = value.ToString();
        if (nameOnly)
        {
            return name;
        }
        FieldInfo field = type.GetField(name);
        DescriptionAttribute attribute = field?.GetCustomAttribute<DescriptionAttribute>();
        return attribute?.Description ?? name;
    }

    public static string GetDescription(Enum value, bool nameOnly)
    {
        return abmn(value, nameOnly);
    }

    /// <summary>
    /// Every member of T with its description, in declaration order.
    /// </summary>
    public static Dictionary<Enum, string> GetDescriptions<T>(object language = null) where T : struct, Enum
    {
        return Enum.GetValues(typeof(T)).Cast<Enum>().Distinct().ToDictionary(value => value, value => abmn(value, false));
    }

    public static Dictionary<Enum, string> GetDisplayValueMap<T>() where T : struct, Enum
    {
        return GetDescriptions<T>();
    }
}

public static partial class EnumDescriptions
{
}
