/*
 * Holds one CAN message as a bindable model: its ID, name, length, send frequency, kind and
 * enabled flag, plus observable lists of measurements and lambda inputs. Each setter stores its
 * value and raises PropertyChanged so bound views refresh, and setting Type also announces the
 * three read-only properties derived from it. Members marked XmlIgnore and JsonIgnore are left out
 * of serialization: the selections, the validity flag, the option lists and the owning
 * configuration. The parameterless constructor serves readers that fill values afterwards, while
 * the other one fills a zero length or frequency from the option lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using IxroTec.Models.CanConfiguration.Enums;

namespace IxroTec.Models.CanConfiguration
{
    public sealed class CanMessage : INotifyPropertyChanged
    {

        #region [r][t]Variables[/t][/r]

        /// <summary>
        /// Backing field for IsValidToSave; nothing in this class sets it, so its value comes from
        /// outside.
        /// </summary>
        private bool mainGridIsValidToSave;

        private int length;
        private int frequency;

        private string id;
        private string name;

        private CanConfigMeasurement selectedMeasurement;
        private ObservableCollection<CanConfigMeasurement> measurements;

        private MessageType type;

        /// <summary>
        /// Starts true, so every new message is enabled, including those built by the parameterless
        /// constructor.
        /// </summary>
        private bool isEnabled = true;

        private ObservableCollection<CanLambdaInput> canLambdaInputs;
        private CanLambdaInput selectedLambdaInput;

        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion [r][/t]Variables[/t][/r]

        #region [r][t]Constructors[/t][/r]

        /// <summary>
        /// Create a CAN message with all it's data.
        /// </summary>
        /// <param name="name">The name of the message.</param>
        /// <param name="id">The CAN ID of the message.</param>
        /// <param name="length">The length of the message.</param>
        /// <param name="frequency">The frequency of sending the message.</param>
        /// <param name="skipDefault">Indicates whether to skip setting default values.</param>
        public CanMessage(string name, string id, int length, int frequency, bool skipDefault = false)
        {
            // Goes through the ID setter, so an id that fails its check leaves the field null.
            ID = id;
            Name = name;

            // With skipDefault set, both values become zero whatever length and frequency were
            // passed.
            if(skipDefault)
            {
                Length = 0;
                Frequency = 0;
            }
            else
            {
                // A zero argument takes the first option: Lengths gives 1 and Frequencies gives
                // 10, so new CanMessage("A", "1F", 0, 50) ends with Length 1 and Frequency 50.
                Length = length == 0 ? Lengths.FirstOrDefault() : length;
                Frequency = frequency == 0 ? Frequencies.FirstOrDefault() : frequency;
            }

            // Both constructors create the collections, so they are non-null unless a caller
            // assigns null through the setters.
            Measurements = [];
            LambdaInputs = [];
        }

        /// <summary>
        /// For the file readers: the stored values are set afterwards.
        /// </summary>
        public CanMessage()
        {
            Measurements = [];
            LambdaInputs = [];
        }

        #endregion [r][/t]Constructors[/t][/r]

        #region [r][t]Properties[/t][/r]

        #region [r][t]Public[/t][/r]

        public ObservableCollection<CanConfigMeasurement> Measurements
        {
            get
            {
                return measurements;
            }
            set
            {
                measurements = value;
                OnPropertyChanged(nameof(Measurements));
            }
        }

        public ObservableCollection<CanLambdaInput> LambdaInputs
        {
            get
            {
                return canLambdaInputs;
            }
            set
            {
                canLambdaInputs = value;
                OnPropertyChanged(nameof(LambdaInputs));
            }
        }

        /// <summary>
        /// Selection state for the view only; it is not written to XML or JSON.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public CanConfigMeasurement SelectedMeasurement
        {
            get
            {
                return selectedMeasurement;
            }
            set
            {
                selectedMeasurement = value;
                OnPropertyChanged(nameof(SelectedMeasurement));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public CanLambdaInput SelectedLambdaInput
        {
            get
            {
                return selectedLambdaInput;
            }
            set
            {
                selectedLambdaInput = value;
                OnPropertyChanged(nameof(SelectedLambdaInput));
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                // Accepts null or blank text, a run of hex digits only, or the literal "New
                // Message". For example, "1A3" is stored, while "0x1A3" is rejected because 'x' is
                // not a hex digit. A rejected value keeps the previous id, but the change notice
                // is still raised so a bound view re-reads and shows the kept value.
                if(string.IsNullOrWhiteSpace(value) || Regex.IsMatch(value, @"\A\b[0-9a-fA-F]+\b\Z") || value == "New Message")
                {
                    id = value;
                }
                OnPropertyChanged(nameof(ID));
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
                OnPropertyChanged(nameof(Length));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsValidToSave
        {
            get
            {
                return mainGridIsValidToSave;
            }
            set
            {
                mainGridIsValidToSave = value;
                OnPropertyChanged(nameof(IsValidToSave));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsPredefinedWithHiddenSignals => Type is MessageType.Turbolamik or MessageType.TRANSMISSION_6L80 ? true : false;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsPredefinedWithVisibleSignals => Type is MessageType.CanAx52A or MessageType.Ceef10Autoboss or MessageType.CanAx51A or MessageType.CanAx53A ? true : false;

        [XmlElement]
        public MessageType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                OnPropertyChanged(nameof(Type));
                // The derived properties have no setters, so these notices are the only way bound
                // views learn that they changed.
                OnPropertyChanged(nameof(IsPredefinedWithHiddenSignals));
                OnPropertyChanged(nameof(IsPredefinedWithVisibleSignals));
                OnPropertyChanged(nameof(TypeToDisplay));
            }
        }

        /// <summary>
        /// The kind under the name the flash image writer uses; the same value as Type.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public MessageType MessageType => Type;

        /// <summary>
        /// Whether a predefined message is written to the unit.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// The CAN bus configuration that holds this message.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public CanConfigInstance CanConfigInstance { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string TypeToDisplay => ((MessageType)Type).ToString(false);

        public int Frequency
        {
            get
            {
                return frequency;
            }
            set
            {
                frequency = value;
                OnPropertyChanged(nameof(Frequency));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public ObservableCollection<KeyValuePair<string, MessageType>> Types
        {
            get
            {
                // Builds a new collection on each read, so changes a caller makes to it are not
                // kept.
                return GetTypes();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public List<int> Lengths
        {
            get
            {
                // Returns a fresh list of 1 to 8 on each read; the constructor takes its first
                // entry as the default length.
                return GetLengths();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public List<int> Frequencies
        {
            get
            {
                // Returns a fresh list of 10, 20, 50 and 100 on each read; the constructor takes
                // 10 as the default.
                return GetFrequencies();
            }
        }

        #endregion [r][/t]Public[/t][/r]

        #endregion [r][/t]Properties[/t][/r]

        #region [r][t]Methods[/t][/r]

        #region [r][t]Private[/t][/r]
        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise passes this message and the
        /// property name to the handlers.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the lengths for message.
        /// </summary>
        /// <returns>List of lengths for message</returns>
        private List<int> GetLengths()
        {
            return new List<int>()
            {
                1, 2, 3, 4, 5, 6, 7, 8
            };
        }

        /// <summary>
        /// Gets the frequencies for message.
        /// </summary>
        /// <returns>List of frequencies for message</returns>
        private List<int> GetFrequencies()
        {
            return new List<int>()
            {
                10, 20, 50, 100
            };
        }

        /// <summary>
        /// Gets types for message.
        /// </summary>
        /// <returns>List of message types.</returns>
        private ObservableCollection<KeyValuePair<string, MessageType>> GetTypes()
        {
            // Keeps only the Standard and Custom kinds, each paired with its display name from
            // MessageTypeInfo. Distinct drops enum members that share a value, so each kind
            // appears once in the list.
            return [
                .. from MessageType type in Enum.GetValues<MessageType>().Distinct()
                    where type is MessageType.Standard or MessageType.Custom
                    select new KeyValuePair<string, MessageType>(App.Charting.MessageTypeInfo.GetName(type), type)
            ];
        }

        #endregion [r][/t]Private[/t][/r]

        #endregion [r][/t]Methods[/t][/r]
    }
}
