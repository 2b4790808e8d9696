using System;
using System.ComponentModel;
using System.Reflection;

namespace IxroTec.Models.CanConfiguration.Enums
{
    /// <summary>
    /// Display texts of the CAN configuration enums.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's Description, or its name when it has none. Aliased values resolve to the
        /// first member declared with that value.
        /// </summary>
        public static string TranslateValue(this Enum value)
        {
            FieldInfo field = FindField(value);
            DescriptionAttribute description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description?.Description ?? field?.Name ?? value.ToString();
        }

        /// <summary>
        /// The member's name when useName is set, else its display text.
        /// </summary>
        public static string ToString(this Enum value, bool useName)
        {
            return useName ? (FindField(value)?.Name ?? value.ToString()) : TranslateValue(value);
        }

        static FieldInfo FindField(Enum value)
        {
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (Equals(field.GetValue(null), value))
                {
                    return field;
                }
            }
            return null;
        }
    }
}
