using System.ComponentModel;
using System.Linq;
using System.Reflection;
using IxroTec.Models.CanConfiguration.Enums;

namespace App.Charting
{
    /// <summary>
    /// What the CAN window shows and applies for a predefined message type, read from the type's
    /// Description and Option attributes.
    /// </summary>
    public static class MessageTypeInfo
    {
        /// <summary>
        /// The number of messages a predefined type adds: one message per type.
        /// </summary>
        public static int ooh(MessageType type)
        {
            return 1;
        }

        /// <summary>
        /// The type's display label, its name when it has no description.
        /// </summary>
        public static string bkgb(MessageType type)
        {
            return GetField(type)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? GetName(type);
        }

        /// <summary>
        /// The bus bit rate the type needs, 0 when it leaves the bus's bit rate alone.
        /// </summary>
        public static int ooi(MessageType type)
        {
            return GetField(type)?.GetCustomAttribute<OptionAttribute>()?.BitRate ?? 0;
        }

        /// <summary>
        /// The type's first declared name; ToString may give an alias declared after it.
        /// </summary>
        public static string GetName(MessageType type)
        {
            return GetField(type)?.Name ?? type.ToString();
        }

        private static FieldInfo GetField(MessageType type)
        {
            return typeof(MessageType).GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(field => (MessageType)field.GetValue(null) == type);
        }
    }
}
