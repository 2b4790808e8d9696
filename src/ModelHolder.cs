/// <summary>
/// Keeps the model source it is given, alongside its holder base.
/// </summary>
internal sealed class ModelHolder : HolderBase
{
	private readonly ModelSource source;
	internal ModelHolder(ModelSource source)
	{
		this.source = source;
	}
}
