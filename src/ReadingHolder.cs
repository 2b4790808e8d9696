/// <summary>
/// Abstract KeyMaterial that passes readOnly to its base and keeps its CipherParams owner.
/// </summary>
internal abstract class ReadingHolder : KeyMaterial
{
	private readonly CipherParams owner;

	internal ReadingHolder(bool readOnly, CipherParams owner)
		: base(readOnly)
	{
		this.owner = owner;
	}
}
