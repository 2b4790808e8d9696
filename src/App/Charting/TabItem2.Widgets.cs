using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace App.Charting
{
    /// <summary>The live widgets of a page that is shown on the canvas.</summary>
    public sealed partial class TabItem2
    {
        [JsonIgnore]
        public List<ChildControlHost> Hosts { get; } = new List<ChildControlHost>();

        public List<ChildControlHost> GetItems() => Hosts;

        public List<ChildControlHost> bjoo() => Hosts;

        /// <summary>Writes the live widgets back into the serialized list.</summary>
        public void StoreItems()
        {
            items = Hosts.Select(host => host.Serialize()).ToList();
        }

        /// <summary>Puts the widget last in the page's order, adding it when asked.</summary>
        public void PlaceItem(ChildControlHost host, bool add = false)
        {
            if (!Hosts.Remove(host) && !add)
                return;
            Hosts.Add(host);
        }

        public void RemoveItem(ChildControlHost host) => Hosts.Remove(host);

        partial void OnChanged() => MainWindow2.GetInstance()?.RefreshUndoState();
    }
}
