using System.ComponentModel;
using System.Xml.Serialization;

namespace IxroTec.Models.CanConfiguration.Enums
{
    /// <summary>
    /// Custom kinds carry Option arguments 0, 0; the preset kinds carry nonzero values.
    /// </summary>
    public enum MessageType
    {
        [XmlEnum("Input")]
        [Description("Input")]
        [Option(InterfaceKind.Custom, 0, 0)]
        Input = 0,
        [XmlEnum("Output")]
        [Description("Output")]
        [Option(InterfaceKind.Custom, 0, 0)]
        Output = 1,
        /// <summary>
        /// XmlEnum matching is case-sensitive, so files must spell this "Lambdainput" exactly.
        /// </summary>
        [XmlEnum("Lambdainput")]
        [Description("Lambda input")]
        [Option(InterfaceKind.Custom, 0, 0)]
        LambdaInput = 2,
        [XmlEnum("Turbolamik")]
        [Description("Turbolamik")]
        [Option(InterfaceKind.Preset, 6, 500)]
        Turbolamik = 3,
        [XmlEnum("DakotaDigital")]
        [Description("Dakota Digital")]
        [Option(InterfaceKind.Preset, 6, 1000)]
        DakotaDigital = 4,
        [XmlEnum("NexGen")]
        [Description("NexGen")]
        [Option(InterfaceKind.Preset, 6, 1000)]
        NexGen = 5,
        [XmlEnum("AiM")]
        [Description("AiM")]
        [Option(InterfaceKind.Preset, 17, 1000)]
        AiM = 6,
        [XmlEnum("Haltech")]
        [Description("Haltech")]
        [Option(InterfaceKind.Preset, 23, 1000)]
        Haltech = 7,
        /// <summary>
        /// The XML name starts with a digit, which a C# member name cannot, so the two names
        /// differ.
        /// </summary>
        [XmlEnum("6L80")]
        [Description("6L80")]
        [Option(InterfaceKind.Preset, 18, 500)]
        TRANSMISSION_6L80 = 8,
        [XmlEnum("OneByteOutput")]
        [Description("One byte output")]
        [Option(InterfaceKind.Custom, 0, 0)]
        OneByteOutput = 9,
        [XmlEnum("CanAx51A")]
        [Description("CAN-AX51A")]
        [Option(InterfaceKind.Preset, 0, 500)]
        CanAx51A = 10,
        [XmlEnum("CanAx52A")]
        [Description("CAN-AX52A")]
        [Option(InterfaceKind.Preset, 0, 500)]
        CanAx52A = 11,
        [XmlEnum("CanAx53A")]
        [Description("CAN-AX53A")]
        [Option(InterfaceKind.Preset, 0, 500)]
        CanAx53A = 12,
        [XmlEnum("Ceef10Autoboss")]
        [Description("CEEF10 Autoboss")]
        [Option(InterfaceKind.Preset, 0, 500)]
        Ceef10Autoboss = 13,
        /// <summary>
        /// The kinds the message dialog offers (CanMessage.GetTypes), under the names the rest of
        /// the code handles: a message the unit sends (Output) and a lambda module (LambdaInput).
        /// </summary>
        Standard = Output,
        Custom = LambdaInput,
        [XmlEnum("Default")]
        [Description("Default")]
        [Option(InterfaceKind.Custom, 0, 0)]
        Default = 16,
        /// <summary>
        /// The names the flash image writer uses for the same kinds: a message the unit sends
        /// (Output), one it receives (Input) and a lambda module (LambdaInput). Declared after the
        /// names above, so reflection-based lookups in declaration order find those first.
        /// </summary>
        SENDKTYPE = Output,
        KTYPE = Input,
        LambdaModule = LambdaInput
    }
}
