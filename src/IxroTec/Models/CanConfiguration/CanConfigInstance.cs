/*
 * Holds the settings of one CAN bus configuration: an ID, a bit rate picked from a fixed list, a
 * termination flag and the collection of CAN messages, plus UI state for the selected message.
 * Every settable property raises PropertyChanged. Assigning or growing CanMessages gives each
 * message a back-reference to this instance. Choosing a SelectedCanMessage re-raises the
 * notifications for the derived Is* flags and rewrites the two info texts from the message's type.
 * Properties marked XmlIgnore and JsonIgnore are view state computed from the selection and are
 * not persisted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using IxroTec.Models.CanConfiguration.Enums;

namespace IxroTec.Models.CanConfiguration
{
    public sealed class CanConfigInstance : INotifyPropertyChanged
    {
        private int _selectedBitRate;

        private bool _isCanTerminationEnabled;

        private CanMessage? _selectedMessage;

        private string _bytesMapInfo;

        private string _signalsInfo;
        private ObservableCollection<CanMessage> _canMessages;

        /// <summary>
        /// Serialized to XML as a Predefined element with one MessageType child per entry; it
        /// starts as an empty list rather than null.
        /// </summary>
        [XmlArray("Predefined")]
        [XmlArrayItem("MessageType")]
        public List<MessageType> PredefinedMessagesByType { get; set; } = new List<MessageType>();

        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string? propertyName)
        {
            #pragma warning disable S3265 
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            #pragma warning restore S3265
        }

        public int ID { get; set; }

        public int SelectedBitRate 
        { 
            get
            {
                return _selectedBitRate;
            }
            set
            {
                _selectedBitRate = value;
                OnPropertyChanged(nameof(SelectedBitRate));
            }
        }

        public bool IsCanTerminationEnabled
        {
            get
            {
                return _isCanTerminationEnabled;
            }
            set
            {
                _isCanTerminationEnabled = value;
                OnPropertyChanged(nameof(IsCanTerminationEnabled));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string BytesMapAreaInfoMessage
        {
            get
            {
                return _bytesMapInfo;
            }
            set
            {
                _bytesMapInfo = value;
                OnPropertyChanged(nameof(BytesMapAreaInfoMessage));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string SignalsAreaInfoMessage
        {
            get
            {
                return _signalsInfo;
            }
            set
            {
                _signalsInfo = value;
                OnPropertyChanged(nameof(SignalsAreaInfoMessage));
            }
        }

        public ObservableCollection<CanMessage> CanMessages
        {
            get
            {
                return _canMessages;
            }
            set
            {
                // Each message knows the bus it belongs to, also when it is added later.
                if (_canMessages != null)
                {
                    // Detaching from the previous collection stops it from assigning its later
                    // additions to this instance after it has been replaced.
                    _canMessages.CollectionChanged -= OnCanMessagesChanged;
                }
                _canMessages = value;
                if (_canMessages != null)
                {
                    _canMessages.CollectionChanged += OnCanMessagesChanged;
                    // Messages already in the assigned collection get the back-reference here,
                    // since CollectionChanged only reports items added later.
                    foreach (var message in _canMessages)
                    {
                        message.CanConfigInstance = this;
                    }
                }
            }
        }

        /// <summary>
        /// Add and Replace events list the inserted messages in NewItems; for Remove and Reset it
        /// is null, so the empty array makes the loop do nothing.
        /// </summary>
        private void OnCanMessagesChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            foreach (CanMessage message in e.NewItems ?? Array.Empty<CanMessage>())
            {
                message.CanConfigInstance = this;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public CanMessage? SelectedCanMessage
        {
            get
            {
                return _selectedMessage;
            }
            set
            {
                _selectedMessage = value;

                // The Is* flags are expression-bodied and have no setters, so their change
                // notifications are raised here, after the field is updated, for bindings to
                // re-read them.
                OnPropertyChanged(nameof(SelectedCanMessage));
                OnPropertyChanged(nameof(IsLambdaSensor));
                OnPropertyChanged(nameof(IsInputSensor));
                OnPropertyChanged(nameof(IsPredefinedWithVisibleSignals));
                OnPropertyChanged(nameof(IsPredefinedWithHiddenSignals));
                OnPropertyChanged(nameof(IsSelectedCanMessageNull));
                OnPropertyChanged(nameof(IsMessageEditable));
                // The info texts are rebuilt last because both helpers read the Is* flags, which
                // depend on the new selection; a null selection falls through to the final else
                // branches.
                UpdateBytesMapInfoAccordingToMessageType();
                UpdateSignalsInfoAccordingToMessageType();
            }
        }

        private void UpdateBytesMapInfoAccordingToMessageType()
        {
            // The checks run in a fixed order: lambda input first, then predefined with hidden
            // signals, then predefined with visible signals. A message for which several flags are
            // true gets the text of the first match.
            if (IsLambdaSensor)
            {
                BytesMapAreaInfoMessage = "This configuration is only applicable for classic sensors.";
            }
            else if (IsPredefinedWithHiddenSignals)
            {
                // The null-forgiving operator holds because IsPredefinedWithHiddenSignals is false
                // whenever no message is selected.
                var selectedMessageType = SelectedCanMessage!.Type.TranslateValue();
                BytesMapAreaInfoMessage = $"{selectedMessageType} configuration are restricted to the usage of a single bytes map.";
            }
            else if (IsPredefinedWithVisibleSignals)
            {
                BytesMapAreaInfoMessage = "Signal are visible in the 'DataBytes' column of the '{0}' configuration, therefore no bytes map needs to be configured.";
            }
            else
            {
                BytesMapAreaInfoMessage = "No bytes map is being used by the selected configuration";
            }
        }

        private void UpdateSignalsInfoAccordingToMessageType()
        {
            if(IsLambdaSensor)
            {
                // A lambda input gets a single space as its signals text.
                SignalsAreaInfoMessage = " ";
            }
            else if (IsPredefinedWithHiddenSignals)
            {
                var messageType = SelectedCanMessage!.Type.TranslateValue();

                SignalsAreaInfoMessage = $"{messageType} configurations are restricted to the usage of a single unit, which must be configured in the corresponding signals/measurements area.";
            }
            else if (IsPredefinedWithVisibleSignals)
            {
                SignalsAreaInfoMessage = "Signals are visible in the 'DataBytes' columns of '{0}'. No unit is assigned to the signal by default.";
            }
            else
            {
                SignalsAreaInfoMessage = "By default, no unit is assigned to the signal.";
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsLambdaSensor => SelectedCanMessage is not null && SelectedCanMessage.Type == MessageType.LambdaInput;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsInputSensor => SelectedCanMessage is not null && SelectedCanMessage.Type == MessageType.Input;


        [XmlIgnore]
        [JsonIgnore]
        public bool IsPredefinedWithVisibleSignals => SelectedCanMessage is not null && SelectedCanMessage.IsPredefinedWithVisibleSignals;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsPredefinedWithHiddenSignals => SelectedCanMessage is not null && SelectedCanMessage.IsPredefinedWithHiddenSignals;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsSelectedCanMessageNull => SelectedCanMessage is null;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsMessageEditable => SelectedCanMessage is not null && !IsPredefinedWithHiddenSignals && !IsPredefinedWithVisibleSignals;

        [XmlIgnore]
        [JsonIgnore]
        public ObservableCollection<int> BitRates => GetExistingBitRates();

        /// <summary>
        /// Leaves CanMessages null, ID and SelectedBitRate at 0, and sets only the two info texts.
        /// </summary>
        public CanConfigInstance()
        { 
            SignalsAreaInfoMessage = "No message selected";
            BytesMapAreaInfoMessage = "No message selected";
        }

        public CanConfigInstance(int id) 
        {
            ID = id;
            // FirstOrDefault takes the first of the fixed rates, so an instance built this way
            // starts at 33.
            SelectedBitRate = BitRates.FirstOrDefault();
            // Assigning through the property subscribes to the empty collection, so messages added
            // later get the back-reference.
            CanMessages = new ObservableCollection<CanMessage>();
            SignalsAreaInfoMessage = "No message selected";
            BytesMapAreaInfoMessage = "No message selected";
        }

        private ObservableCollection<int> GetExistingBitRates()
        {
            // Six fixed rates in ascending order; the first one is the default that the ID
            // constructor picks.
            return new ObservableCollection<int> { 33, 83, 125, 250, 500, 1000 };
        }
    }
}
