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

        /// <summary>Writes the live widgets back into the serialized list.</summary>
        public void StoreItems()
        {
            items = Hosts.Select(host => host.Serialize()).ToList();
        }
    }
}
