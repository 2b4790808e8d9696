using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// The channel rows of the logging-channel settings and their static setters, which the data
    /// logger calls; apart from the control so that they build without WPF.
    /// </summary>
    public sealed partial class ChannelSettingsControl
    {
        public sealed partial class ChannelRow : INotifyPropertyChanged
        {
            string itemNameValue;

            string measurementNameValue;

            int pollingIntervalValue;

            string pollingIntervalStrValue = Localizer.vqk(2071439977);

            string simplePollingIntervalStrValue;

            bool[] pollingIntervalBoolsValue = new bool[7];

            bool interpolateMeasurementValue;

            bool isInterpolateEnabledValue = true;

            bool isRemovableValue;

            LoggingChannel loggedChannelValue;

            public string itemName
            {
                get
                {
                    return itemNameValue;
                }
                private set
                {
                    itemNameValue = value;
                }
            }

            public string measurementName
            {
                get
                {
                    return measurementNameValue;
                }
                private set
                {
                    measurementNameValue = value;
                }
            }

            public int pollingInterval
            {
                get
                {
                    return pollingIntervalValue;
                }
                private set
                {
                    pollingIntervalValue = value;
                }
            }

            public string pollingIntervalStr
            {
                get
                {
                    return pollingIntervalStrValue;
                }
                private set
                {
                    pollingIntervalStrValue = value;
                }
            }

            public string simplePollingIntervalStr
            {
                get
                {
                    return simplePollingIntervalStrValue;
                }
                private set
                {
                    simplePollingIntervalStrValue = value;
                }
            }

            public bool[] pollingIntervalBools
            {
                get
                {
                    return pollingIntervalBoolsValue;
                }
                private set
                {
                    pollingIntervalBoolsValue = value;
                }
            }

            public bool interpolateMeasurement
            {
                get
                {
                    return interpolateMeasurementValue;
                }
                set
                {
                    interpolateMeasurementValue = value;
                }
            }

            public bool IsInterpolateEnabled
            {
                get
                {
                    return isInterpolateEnabledValue;
                }
                set
                {
                    isInterpolateEnabledValue = value;
                }
            }

            public bool isRemovable
            {
                get
                {
                    return isRemovableValue;
                }
                private set
                {
                    isRemovableValue = value;
                }
            }

            public LoggingChannel loggedChannel
            {
                get
                {
                    return loggedChannelValue;
                }
                private set
                {
                    loggedChannelValue = value;
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public ChannelRow(LoggingChannel channel, MeasurementInfo measurement, bool removable)
            {
                itemName = measurement.DisplayName;
                measurementName = measurement.Name;
                if (channel != null)
                {
                    if (((MeasurementDetail)measurement).biqo.biuf == InterpolationMode.TAB_VERB)
                    {
                        channel.interpolateChannel = false;
                        IsInterpolateEnabled = false;
                    }
                    bgfl(channel.interpolateChannel);
                    bgfl(channel.loggingIntervalMs);
                }

                isRemovable = removable;
            }

            /// <summary>
            /// Sets the logging interval in milliseconds: its text, and which of the interval
            /// choices is checked.
            /// </summary>
            public void bgfl(int interval)
            {
                pollingInterval = interval;
                for (int i = 0; i < intervalOptions.Count && i < pollingIntervalBools.Length; i++)
                {
                    pollingIntervalBools[i] = intervalOptions[i].Item1 == interval;
                    if (intervalOptions[i].Item1 == interval)
                    {
                        pollingIntervalStr = intervalOptions[i].Item2;
                        simplePollingIntervalStr = intervalOptions[i].Item2;
                    }
                }
                OnPropertyChanged(nameof(pollingInterval));
                OnPropertyChanged(nameof(pollingIntervalStr));
                OnPropertyChanged(nameof(simplePollingIntervalStr));
                OnPropertyChanged(nameof(pollingIntervalBools));
            }

            /// <summary>Sets whether the logged values are interpolated between samples.</summary>
            public void bgfl(bool interpolate)
            {
                interpolateMeasurement = interpolate;
                OnPropertyChanged(nameof(interpolateMeasurement));
            }

            void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        static ObservableCollection<ChannelRow> channelRows = new ObservableCollection<ChannelRow>();

        static List<Tuple<int, string>> intervalOptions = new List<Tuple<int, string>>
        {
            new Tuple<int, string>(10, Localizer.vqk(2071440307)),
            new Tuple<int, string>(20, Localizer.vqk(2071440294)),
            new Tuple<int, string>(50, Localizer.vqk(2071440212)),
            new Tuple<int, string>(100, Localizer.vqk(2071440250)),
            new Tuple<int, string>(200, Localizer.vqk(2071440233)),
            new Tuple<int, string>(500, Localizer.vqk(2071440159)),
            new Tuple<int, string>(1000, Localizer.vqk(2071440141)),
        };

        public static void SetIntervalForChannel(string channelName, int interval)
        {
            ChannelRow row = channelRows.FirstOrDefault((ChannelRow l) => l.measurementName == channelName);
            row?.bgfl(interval);
        }

        public static void SetInterpolateForChannel(string channelName, bool interpolate)
        {
            ChannelRow row = channelRows.FirstOrDefault((ChannelRow l) => l.measurementName == channelName);
            row?.bgfl(interpolate);
        }
    }
}
