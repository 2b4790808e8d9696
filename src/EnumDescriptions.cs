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

    /// <summary>
    /// The member's Description, or its name when it has none or when the name is asked for.
    /// </summary>
    public static string GetDescription(Enum value, bool nameOnly)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        if (nameOnly || field == null)
        {
            return value.ToString();
        }
        return field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? field.Name;
    }
}
