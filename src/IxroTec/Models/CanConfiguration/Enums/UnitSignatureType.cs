/*
 * How a raw value is read: signed, unsigned or IEEE float. XML stores the member name, and
 * Description gives the display text.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace IxroTec.Models.CanConfiguration.Enums
{
    public enum UnitSignatureType
    {
        [Description("Signed")]
        [XmlEnum("Signed")]
        Signed = 0,
        [Description("Unsigned")]
        [XmlEnum("Unsigned")]
        Unsigned = 1,
        [Description("IEEE Float")]
        [XmlEnum("IEEEFloat")]
        IEEEFloat = 2
    }
}
