namespace App.Charting
{
	/// <summary>
	/// A reference to a symbol by name, optionally to one element of it ("name[3]").
	/// </summary>
	internal sealed class SymbolReference
	{
		public SymbolReference(string name, int elementIndex = 0)
		{
			Name = name;
			ElementIndex = elementIndex;
		}

		public string Name { get; }

		public int ElementIndex { get; }

		public string affl(out int elementIndex)
		{
			elementIndex = ElementIndex;
			return Name;
		}
	}
}
