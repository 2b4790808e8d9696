using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// Saved window layout record; only Name and uiLayouts are serialized to JSON.
/// </summary>
public sealed class WindowLayoutState
{
    /// <summary>
    /// The owner is attached at runtime and is not part of the saved JSON.
    /// </summary>
    [JsonIgnore]
    public DeviceManager Owner;

    [JsonIgnore]
    public double Scale;

    /// <summary>
    /// Name starts as a default looked-up from the table until the loaded JSON sets it.
    /// </summary>
    private string name = ResponseCacheTables.Lookup(1460243006);
    private List<ChannelInfo2> layouts = new List<ChannelInfo2>();

    public WindowLayoutState()
    {
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// The JSON property takes this member's name, so renaming it changes the saved format.
    /// </summary>
    public List<ChannelInfo2> uiLayouts
    {
        get { return layouts; }
        set { layouts = value; }
    }
}
