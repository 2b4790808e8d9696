using System;

namespace IxroTec.Models.CanConfiguration.Enums
{
    /// <summary>
    /// The fixed properties of a message kind: custom or preset, the preset's number of signals
    /// and its bit rate in kbit/s (both 0 for custom kinds).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class OptionAttribute : Attribute
    {
        public OptionAttribute(InterfaceKind kind, int signalCount, int bitRate)
        {
            Kind = kind;
            SignalCount = signalCount;
            BitRate = bitRate;
        }

        public InterfaceKind Kind { get; }

        public int SignalCount { get; }

        public int BitRate { get; }
    }
}
