using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace App.Charting
{
    /// <summary>
    /// One tab (page) of a layout group. Its widgets are kept as the JSON strings that
    /// ChildControlHost.Serialize writes, so a layout file holds each page's widgets by kind,
    /// position and settings.
    /// </summary>
    public sealed partial class TabItem2
    {
        private List<string> serializedItems = new List<string>();

        public string Name { get; set; }

        public int Index { get; set; }

        public bool IsLayoutPredefined { get; set; }

        public bool IsLocked { get; set; }

        public List<string> items
        {
            get { return serializedItems; }
            set { serializedItems = value ?? new List<string>(); }
        }

        /// <summary>Characteristic and parameter names changed since the page was shown.</summary>
        [JsonIgnore]
        public HashSet<string> ChangedNames { get; } = new HashSet<string>();

        public void MarkChanged(IEnumerable<string> names)
        {
            foreach (string name in names ?? Enumerable.Empty<string>())
                MarkChanged(name, false);
        }

        public void MarkChanged(string name, bool isAxis)
        {
            if (!string.IsNullOrEmpty(name))
                ChangedNames.Add(name);
            OnChanged();
        }

        /// <summary>The window's undo and save state follow each write (TabItem2.Widgets.cs).</summary>
        partial void OnChanged();

        public void MarkParameterChanged(string name) => MarkChanged(name, false);

        public void RefreshParameter(string name) => MarkChanged(name, false);

        public void jix(string name) => RefreshParameter(name);

        public void jix(string name, bool isAxis) => MarkChanged(name, isAxis);

        /// <summary>A locked page: its widgets can be neither moved nor edited.</summary>
        [JsonIgnore]
        public bool bimd
        {
            get { return IsLocked; }
            set { IsLocked = value; }
        }

        /// <summary>The lock under the name the main window's menu toggles.</summary>
        [JsonIgnore]
        public bool IsEnabled
        {
            get { return IsLocked; }
            set { IsLocked = value; }
        }

        /// <summary>The group the tab belongs to.</summary>
        [JsonIgnore]
        public WindowLayoutState jip { get; set; }
    }
}
