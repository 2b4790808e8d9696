using System.ComponentModel;
using System.Xml.Serialization;

namespace IxroTec.Models.CanConfiguration.Enums
{
    /// <summary>
    /// Motec is the only member and also the default value 0.
    /// </summary>
    public enum LambdaInputType
    {
        [XmlEnum("Motec")]
        [Description("MOTEC")]
        Motec = 0,
        /// <summary>
        /// A sensor read as a voltage in millivolts.
        /// </summary>
        [XmlEnum("mVoltage")]
        [Description("mV")]
        mVoltage = 1
    }
}
