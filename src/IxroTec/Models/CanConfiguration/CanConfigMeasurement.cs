/*
 * Describes one signal carried in a CAN message's data: its bit start position and width, byte
 * order, value encoding, gain and offset, limits, a unit and the list of units offered for it.
 * Every setter raises PropertyChanged so bound views refresh, and changing Type also refreshes
 * IsWidthDisabled, whose getter forces Width to 32 for IEEE floats. The full constructor sets the
 * numeric fields first, fills AvailableUnits from the unit family that matches the given unit, and
 * only then picks Unit. Picker lists for positions, widths, types and byte orders are rebuilt on
 * every read and excluded from serialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using IxroTec.Common.Helpers;
using IxroTec.Models.CanConfiguration.Enums;
using IxroTec.Models.EldevoConfigurations;

namespace IxroTec.Models.CanConfiguration
{
    public sealed class CanConfigMeasurement : INotifyPropertyChanged
    {
        private string _name;
        private string _measurementName;
        private string _unit;
        private int _startPosition;
        private int _width;
        private IxroTec.Models.CanConfiguration.Enums.ByteOrder _byteOrder;
        private IxroTec.Models.CanConfiguration.Enums.UnitSignatureType _type;
        private double _offset;
        private double _gain;
        private double _min;
        private double _max;
        private ObservableCollection<string> _availableUnits;

        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string? propertyName)
        {
            #pragma warning disable S3265 
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            #pragma warning restore S3265
        }

        /// <summary>
        /// Name is excluded from XML and JSON, so MeasurementName is the name that gets persisted.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string MeasurementName
        {
            get
            {
                return _measurementName;
            }
            set
            {
                _measurementName = value;
                OnPropertyChanged(nameof(MeasurementName));
            }
        }

        public string Unit
        {
            get
            {
                return _unit;
            }

            set
            {
                _unit = value;
                OnPropertyChanged(nameof(Unit));
            }
        }

        /// <summary>
        /// Not persisted; the full constructor derives this list from the unit it is given.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public ObservableCollection<string> AvailableUnits
        {
            get
            {
                return _availableUnits;
            }

            set
            {
                _availableUnits = value;

                OnPropertyChanged(nameof(AvailableUnits));
            }
        }

        public int StartPosition
        {
            get
            {
                return _startPosition;
            }
            set
            {
                _startPosition = value;
                OnPropertyChanged(nameof(StartPosition));
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;

                OnPropertyChanged(nameof(Width));
            }
        }

        [XmlElement]
        public IxroTec.Models.CanConfiguration.Enums.ByteOrder ByteOrder
        {
            get
            {
                return _byteOrder;
            }
            set
            {
                _byteOrder = value;
                OnPropertyChanged(nameof(ByteOrder));
            }
        }

        [XmlIgnore]
        public bool IsWidthDisabled
        {
            get
            {
                // Reading this getter has a side effect: for IEEEFloat it assigns Width = 32,
                // which raises a Width change. A view that re-reads IsWidthDisabled after a Type
                // change therefore also gets the forced width.
                if(Type == UnitSignatureType.IEEEFloat)
                {
                    Width = 32;
                }
                return Type == UnitSignatureType.IEEEFloat;
            }
        }

        [XmlElement]
        public IxroTec.Models.CanConfiguration.Enums.UnitSignatureType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
                // IsWidthDisabled has no setter, so this notification is what makes bindings
                // re-read it and so apply the 32-bit width.
                OnPropertyChanged(nameof(IsWidthDisabled));
            }
        }

        public double Gain
        {
            get
            {
                return _gain;
            }
            set
            {
                _gain = value;
                OnPropertyChanged(nameof(Gain));
            }
        }

        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
                // The name is passed as a literal here and must match the property name Offset for
                // bindings to update.
                OnPropertyChanged("Offset");
            }
        }

        public double Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                OnPropertyChanged(nameof(Min));
            }
        }

        public double Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                OnPropertyChanged(nameof(Max));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public Dictionary<Enum, string> Types { get { return EnumDescriptions.GetDisplayValueMap<IxroTec.Models.CanConfiguration.Enums.UnitSignatureType>(); } }

        [XmlIgnore]
        [JsonIgnore]
        public Dictionary<Enum, string> ByteOrders => EnumDescriptions.GetDisplayValueMap<IxroTec.Models.CanConfiguration.Enums.ByteOrder>();

        [XmlIgnore]
        [JsonIgnore]
        public List<int> StartPositions => GetStartPositions();

        [XmlIgnore]
        [JsonIgnore]
        public List<int> Widths => GetWidths();

        /// <summary>
        /// Unit is set last because AvailableUnits must be filled first. The unit list drives which
        /// unit is shown as selected.
        /// </summary>
        /// <summary>
        /// For the file readers: the stored values are set afterwards.
        /// </summary>
        public CanConfigMeasurement()
        {
            // AvailableUnits starts empty rather than null; the string fields stay null until
            // assigned.
            AvailableUnits = new();
        }

        public CanConfigMeasurement(string measurementName, string name, string unit, bool isUnitAddedFromAvailableList, int startPosition, int width, IxroTec.Models.CanConfiguration.Enums.ByteOrder byteOrder, IxroTec.Models.CanConfiguration.Enums.UnitSignatureType type, double gain, double offset, double min, double max)
        {
            MeasurementName = measurementName;
            Name = name;
            StartPosition = startPosition;
            Width = width;
            ByteOrder = byteOrder;
            Type = type;
            Gain = gain;
            Offset = offset;
            Min = min;
            Max = max;

            
            // With a blank unit no unit family can be looked up, so the list stays empty and Unit
            // keeps the raw value, which may be null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(unit))
            {
                AvailableUnits = new();
                Unit = unit;
                return; 
            }

            // The unit string is matched against all unit families; the result can be null when
            // none matches, which the branch below checks.
            var matchingMeasurementUnitType = unit.GetMatchingUnitTypeFromMeasurementUnit(MeasurementUnitType.All);
            var availableUnitsOfMeasurementUnitType = matchingMeasurementUnitType.GetUnitsAccordingToMeasurementUnitType();

            AvailableUnits = new ObservableCollection<string>(availableUnitsOfMeasurementUnitType);

            // A unit taken from the list is kept as given only if it matched a family; otherwise
            // Unit is cleared to an empty string.
            if (isUnitAddedFromAvailableList)
            {
                if(matchingMeasurementUnitType is not null)
                {
                    Unit = unit;
                    return;
                }
                Unit = string.Empty;
                return;
            }
            

            // A unit not taken from the list is replaced by the display text of the matched family
            // rather than stored as given.
            Unit = matchingMeasurementUnitType.GetDisplayValue();
        }

        private List<int> GetStartPositions()
        {
            List<int> positions = new List<int>();
            // Yields 64 values, 0 through 63 inclusive, built anew on every read.
            for (int i = 0; i <= 63; i++)
            {
                positions.Add(i);
            }
            return positions;
        }

        private List<int> GetWidths()
        {
            List<int> positions = new List<int>();
            // Yields 32 values, 1 through 32; zero is not offered, and 32 is also the width forced
            // for IEEE floats.
            for (int i = 1; i <= 32; i++)
            {
                positions.Add(i);
            }
            return positions;
        }
    }
}
