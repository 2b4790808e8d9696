/// <summary>
/// Implements IDisplayInfo on a characteristic: DisplayName returns Name, while Description always
/// returns null.
/// </summary>
public abstract class DisplayableItem : CharacteristicInfo, IDisplayInfo
{
    private DataSource source;

    private System.Collections.Generic.List<string> tags;

    public string Description
    {
        get
        {
            return null;
        }
    }

    public string DisplayName
    {
        get
        {
            return this.Name;
        }
    }
}
