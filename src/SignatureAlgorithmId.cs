/*
 * A fixed set of named identifiers, each with a name, a numeric identifier and a parameter length;
 * the private constructor limits instances to Standard and Extended.
 */
#nullable enable

internal sealed class SignatureAlgorithmId : KeyInfo
{
	private SignatureAlgorithmId(string str, uint num, uint num2)
	{
		name = str;
		identifier = num;
		parameterLength = num2;
	}

	public static readonly SignatureAlgorithmId Standard = new SignatureAlgorithmId("balloon", 9u, 40u);

	public static readonly SignatureAlgorithmId Extended = new SignatureAlgorithmId("balloon-sha256", 10u, 40u);

	public string Name
	{
		get
		{
			SignatureAlgorithmId algorithm = this;
			return algorithm.name;
		}
	}

	private readonly string name;

	private readonly uint identifier;

	private readonly uint parameterLength;
}
