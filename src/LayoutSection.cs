public sealed partial class LayoutSection {
    private string tabName;
    private System.Collections.Generic.Dictionary<string, string> attributes;
    private string title;
    private int position;
    private bool hasAttributes;
    private App.Charting.LayoutGroupKind groupKind;
    public LayoutSection(string tabName, int position, string title, App.Charting.LayoutGroupKind groupKind, System.Collections.Generic.Dictionary<string, string> attributes = null) {
        TabName = tabName;
        Set(position);
        Set(title);
        Set(groupKind);
        // The has-attributes flag is true only for a non-null dictionary with at least one entry,
        // so a null dictionary and an empty one set the same flag.
        Set(attributes != null && System.Linq.Enumerable.Any<System.Collections.Generic.KeyValuePair<string, string>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)attributes));
        Set(attributes);
    }
    public string TabName {
        get => tabName;
        private set {
            tabName = value;
        }
    }

    private void Set(int position) {
        this.position = position;
    }

    private void Set(string title) {
        this.title = title;
    }

    private void Set(App.Charting.LayoutGroupKind groupKind) {
        this.groupKind = groupKind;
    }

    private void Set(bool hasAttributes) {
        this.hasAttributes = hasAttributes;
    }

    private void Set(System.Collections.Generic.Dictionary<string, string> attributes) {
        this.attributes = attributes;
    }
}
