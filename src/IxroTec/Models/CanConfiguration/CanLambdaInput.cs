/*
 * Holds one lambda input entry, a name and a LambdaInputType, with change notification, and
 * supports both XML and JSON round-trips through its two constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using IxroTec.Models.CanConfiguration.Enums;

namespace IxroTec.Models.CanConfiguration
{
    public sealed class CanLambdaInput : INotifyPropertyChanged
    {
        private string _name;
        private LambdaInputType _type;

        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string? propertyName)
        {
            #pragma warning disable S3265 
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            #pragma warning restore S3265
        }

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

        /// <summary>
        /// Written as an XML element rather than an attribute.
        /// </summary>
        [XmlElement]
        public LambdaInputType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public Dictionary<Enum, string> LambdaInputTypes => EnumDescriptions.GetDisplayValueMap<IxroTec.Models.CanConfiguration.Enums.LambdaInputType>();

        /// <summary>
        /// Parameterless constructor for the XML serializer, which sets the properties afterwards.
        /// </summary>
        public CanLambdaInput()
        {
            // Name starts as an empty string rather than null; Type keeps the enum's default value
            // until the serializer sets it.
            _name = string.Empty;
        }

        /// <summary>
        /// The JSON serializer binds through this constructor's name and type parameters.
        /// </summary>
        [JsonConstructor]
        public CanLambdaInput(string name, LambdaInputType type)
        {
            // Assigning through the properties raises PropertyChanged, though no handler can be
            // attached yet during construction.
            Name = name;
            Type = type;
        }
    }
}
