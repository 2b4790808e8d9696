/*
 * Byte order for configured values: XML stores the member name, and Description shows Motorola or
 * Intel.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace IxroTec.Models.CanConfiguration.Enums
{
    public enum ByteOrder
    {
        [XmlEnum("BigEndian")]
        [Description("Motorola")]
        BigEndian = 0,
        [XmlEnum("LittleEndian")]
        [Description("Intel")]
        LittleEndian = 1
    }
}
