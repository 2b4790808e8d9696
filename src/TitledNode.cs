/// <summary>
/// Sets the base's bjjl and biwx from its arguments and sets Type to Asap2Keyword.FORMULA.
/// </summary>
internal sealed class TitledNode : CharacteristicInfo
{
	private string title;

	private string text;

	internal TitledNode(int spanStart, string text)
		: base(spanStart)
	{
		bjjl = spanStart;
		Type = App.Charting.Asap2Keyword.FORMULA;
		biwx = text;
	}
}
