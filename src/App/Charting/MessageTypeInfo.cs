using System.ComponentModel;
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
            FieldInfo field = typeof(MessageType).GetField(type.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? type.ToString();
        }

        /// <summary>
        /// The bus bit rate the type needs, 0 when it leaves the bus's bit rate alone.
        /// </summary>
        public static int ooi(MessageType type)
        {
            FieldInfo field = typeof(MessageType).GetField(type.ToString());
            return field?.GetCustomAttribute<OptionAttribute>()?.BitRate ?? 0;
        }
    }
}
