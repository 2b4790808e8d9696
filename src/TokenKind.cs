/// <summary>
/// Named kind with three shared instances, whose ToString is its name. The constructor keeps the
/// first three values and the tenth and eleventh as fields, and passes the first ten plus the table
/// to a lookup parameters object; the eleventh goes only to its field.
/// </summary>
internal sealed class TokenKind : KeyInfo
{
	public static readonly TokenKind Default;

	public static readonly TokenKind Alternate;

	public static readonly TokenKind Extended;

	private readonly string name;

	private readonly int first;

	private readonly int second;

	private readonly int third;

	private readonly int tenth;

	private readonly int eleventh;

	private readonly LookupParameters parameters;

	public string Name
	{
		get
		{
			return name;
		}
	}

	private TokenKind(string name, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8, int value9, int value10, int value11, int[] table)
	{
		this.name = name;
		first = value1;
		second = value2;
		third = value3;
		tenth = value10;
		eleventh = value11;
		parameters = new LookupParameters(value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, table);
	}

	public override string ToString()
	{
		return Name;
	}
}
