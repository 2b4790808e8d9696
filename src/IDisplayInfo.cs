/// <summary>
/// What a model node shows of itself: its name for display and its description.
/// </summary>
public interface IDisplayInfo
{
	string DisplayName { get; }

	string Description { get; }
}
