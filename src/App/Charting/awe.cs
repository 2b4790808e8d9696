namespace App.Charting
{
	/// <summary>
	/// The target that ElfFile.WriteSections adjusts addresses for; nothing of it is read there.
	/// </summary>
	internal sealed class awe
	{
	}
}
