internal sealed partial class CipherSpecification : ServiceBase
{
	protected OwnerInfo owner;

	protected IByteSource source;

	protected IVisitor target;

	protected byte[] keyData;

	protected byte[] ivData;

	protected Command policy;

	protected ConfigValue options;

	protected IKeyLoader settings;

	protected IDataTransform mode;

	protected PaddingScheme padding;

	protected IByteBuffer handler;

	/// <summary>
	/// Turns size into the base argument through ResolveParameter and stores five fields; keyData,
	/// ivData, settings, mode, padding and handler stay null after this constructor.
	/// </summary>
	private CipherSpecification(int size, OwnerInfo owner, IByteSource source, IVisitor target, Command policy, ConfigValue options)
		: base(ResolveParameter(size))
	{
		this.owner = owner;
		this.source = source;
		this.target = target;
		this.policy = policy;
		this.options = options;
	}
}
