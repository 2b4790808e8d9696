/// <summary>
/// A layout parameter with a display label that is stored and returned exactly as set.
/// </summary>
public sealed class PredefinedLayoutParameter
    : LayoutParameter
{
    private string label;

    public string Label
    {
        get
		{
			PredefinedLayoutParameter self = this;

			return self.label;
		}

		set
		{
			label = value;
		}
    }
}
