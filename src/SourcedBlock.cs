internal sealed partial class SourcedBlock : StreamTransform
{
	protected readonly Context _context;

	public SourcedBlock(Context context, byte[] data) : base(data)
	{
		_context = context;
	}

	/// <summary>
	/// srd fills this once, during type initialization, and every instance shares it.
	/// </summary>
	private static readonly byte[] _defaultBytes = srd();
}
