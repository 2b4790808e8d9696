using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// A group of a chart group widget, or one of its measurements: what is drawn, in which unit,
    /// colour, range and decimals. The chart group saves its groups with their measurements.
    /// </summary>
    public sealed class MeasurementSetting
    {
        public enum NodeKind
        {
            Group,
            Measurement
        }

        public MeasurementSetting()
        {
        }

        public MeasurementSetting(NodeKind itemType, MeasurementSetting parent, string itemName)
        {
            this.itemType = itemType;
            this.parent = parent;
            this.itemName = itemName;
        }

        /// <summary>A copy of the setting; a group takes the given measurements, each set under it.</summary>
        public MeasurementSetting(MeasurementSetting source, List<MeasurementSetting> children)
        {
            itemType = source.itemType;
            itemName = source.itemName;
            measurementName = source.measurementName;
            color = source.color;
            minRange = source.minRange;
            maxRange = source.maxRange;
            decimals = source.decimals;
            targetUnitStr = source.targetUnitStr;
            possibleUnits = source.possibleUnits == null ? null : new List<string>(source.possibleUnits);
            parent = source.parent;
            if (children != null)
            {
                childNodes = new ObservableCollection<MeasurementSetting>(children);
                foreach (MeasurementSetting child in children)
                    child.parent = this;
            }
        }

        public NodeKind itemType { get; set; }

        public string itemName { get; set; }

        public string measurementName { get; set; }

        public Brush color { get; set; }

        public double minRange { get; set; }

        public double maxRange { get; set; }

        public int decimals { get; set; }

        public string targetUnitStr { get; set; }

        public List<string> possibleUnits { get; set; } = new List<string>();

        public ObservableCollection<MeasurementSetting> childNodes { get; set; } = new ObservableCollection<MeasurementSetting>();

        [JsonIgnore]
        public bool isSelected { get; set; }

        [JsonIgnore]
        public MeasurementSetting parent { get; set; }
    }
}
