/// <summary>
/// Holds a name and a value annotated with a 65535-character limit that the setter itself does not
/// check.
/// </summary>
internal sealed class TextValue {
    private string name;
    private string value;
    [System.ComponentModel.DataAnnotations.StringLength(65535)]
    public string Value {
        get {
            return value;
        }
        set {
            this.value = value;
        }
    }
}
