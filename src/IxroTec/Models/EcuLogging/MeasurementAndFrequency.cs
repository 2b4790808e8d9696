using System.ComponentModel;
using System.Text.Json.Serialization;

namespace IxroTec.Models.EcuLogging
{
    /// <summary>
    /// A measurement of the stand-alone (on-ECU) logging configuration with the rate it is logged
    /// at; a frequency of 0 means it is not logged.
    /// </summary>
    public sealed class MeasurementAndFrequency : INotifyPropertyChanged
    {
        private int frequency;

        public MeasurementAndFrequency()
        {
        }

        [JsonConstructor]
        public MeasurementAndFrequency(string measurementName, int frequency, string parameterName, int size)
        {
            MeasurementName = measurementName;
            this.frequency = frequency;
            ParameterName = parameterName;
            Size = size;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name shown to the user.
        /// </summary>
        public string MeasurementName { get; set; }

        /// <summary>
        /// The measurement's name in the tune.
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Bytes one sample of the measurement takes.
        /// </summary>
        public int Size { get; set; }

        public int Frequency
        {
            get { return frequency; }
            set
            {
                frequency = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Frequency)));
            }
        }
    }
}
