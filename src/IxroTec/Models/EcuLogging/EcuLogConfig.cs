using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace IxroTec.Models.EcuLogging
{
    /// <summary>
    /// The stand-alone (on-ECU) logging configuration: which measurements the ECU logs itself and
    /// at which rates. It is kept with the tune and written to the ECU with it.
    /// </summary>
    public sealed class EcuLogConfig
    {
        /// <summary>
        /// The most channels one configuration may hold.
        /// </summary>
        public const int MaxChannels = 300;

        /// <summary>
        /// The bytes per second the logger memory takes.
        /// </summary>
        public const int MemoryCapacity = 435000;

        public ObservableCollection<MeasurementAndFrequency> SelectedMeasurements { get; set; } = new ObservableCollection<MeasurementAndFrequency>();

        /// <summary>
        /// Rebuilt from the tune's measurements each time the window opens, so it is not stored.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public ObservableCollection<MeasurementAndFrequency> AvailableMeasurements { get; set; } = new ObservableCollection<MeasurementAndFrequency>();

        public int DefaultFrequency { get; set; } = 10;

        [XmlIgnore]
        [JsonIgnore]
        public bool HasChanges { get; set; }

        /// <summary>
        /// True when the selection breaks a limit of the logger: too many channels, or more bytes
        /// per second than its memory takes.
        /// </summary>
        public bool HasAnyCondition()
        {
            if (SelectedMeasurements == null)
            {
                return false;
            }
            return SelectedMeasurements.Count > MaxChannels
                || SelectedMeasurements.Sum(x => x.Size * x.Frequency) > MemoryCapacity;
        }

        /// <summary>
        /// The configuration as the ECU stores it: an 8-byte header (version, channel count,
        /// default frequency), then per channel its name length, name (ASCII) and frequency.
        /// </summary>
        public byte[] ToBytes()
        {
            var channels = SelectedMeasurements?.ToList() ?? new System.Collections.Generic.List<MeasurementAndFrequency>();
            using var stream = new MemoryStream();
            var header = new byte[8];
            header[0] = 1;
            header[1] = (byte)channels.Count;
            header[2] = (byte)DefaultFrequency;
            stream.Write(header, 0, header.Length);
            foreach (var channel in channels)
            {
                byte[] name = Encoding.ASCII.GetBytes(channel.ParameterName ?? string.Empty);
                stream.WriteByte((byte)name.Length);
                stream.Write(name, 0, name.Length);
                stream.WriteByte((byte)channel.Frequency);
            }
            return stream.ToArray();
        }
    }
}
