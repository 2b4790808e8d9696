using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

public static partial class EnumDescriptions
{
    /// <summary>
    /// Every member of T with its Description (its name when it has none), in declaration
    /// order, for choice lists.
    /// </summary>
    public static Dictionary<Enum, string> GetDisplayValueMap<T>() where T : Enum
    {
        Dictionary<Enum, string> map = new Dictionary<Enum, string>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Enum value = (Enum)field.GetValue(null);
            if (!map.ContainsKey(value))
            {
                map[value] = field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? field.Name;
            }
        }
        return map;
    }
}
