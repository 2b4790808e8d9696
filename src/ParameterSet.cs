/// <summary>
/// Parameter sets exposed as three static instances, each storing eight constructor values and
/// building a Profile from six of them. Small, Medium and Large differ only in name, level, ell,
/// nSubset and compressedBits; fieldBits, weight and whipWeight are 256, 5 and 3 in all three.
/// </summary>
internal sealed class ParameterSet : KeyInfo
{
	private readonly string name;

	private readonly int level;

	private readonly int ell;

	private readonly int nSubset;

	private readonly int fieldBits;

	private readonly int weight;

	private readonly int whipWeight;

	private readonly int compressedBits;

	private readonly Profile profile;

	public static ParameterSet Small = new ParameterSet(StringTable.vqk(2071005481), 12323, 142, 134, 256, 5, 3, 128);

	public static ParameterSet Medium = new ParameterSet(StringTable.vqk(2071008987), 24659, 206, 199, 256, 5, 3, 192);

	public static ParameterSet Large = new ParameterSet(StringTable.vqk(2071008981), 40973, 274, 264, 256, 5, 3, 256);

	public string Name => name;

	private ParameterSet(string name, int level, int ell, int nSubset, int fieldBits, int weight, int whipWeight, int compressedBits)
	{
		this.name = name;
		this.level = level;
		this.ell = ell;
		this.nSubset = nSubset;
		this.fieldBits = fieldBits;
		this.weight = weight;
		this.whipWeight = whipWeight;
		this.compressedBits = compressedBits;
		// Profile receives every value except name and compressedBits, in parameter order.
		profile = new Profile(level, ell, nSubset, fieldBits, weight, whipWeight);
	}
}
