/// <summary>
/// Key material base that records a token kind fixed at construction.
/// </summary>
internal abstract class ConfigBase : KeyMaterial
{
	private readonly TokenKind tokenKind;

	internal ConfigBase(bool flag, TokenKind tokenKind)
		: base(flag)
	{
		this.tokenKind = tokenKind;
	}
}
