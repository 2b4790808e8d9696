/// <summary>
/// Pairs a left and a right IStreamBase under one validator root, built in one of three ways: from
/// given streams plus the key deriver's Lookup, from the validator's Validate(1) and Validate(2),
/// or as a copy whose two streams are cloned rather than shared.
/// </summary>
internal sealed class ChainState : IStreamBase
{
	protected readonly IKeyDeriver context;

	protected readonly IValidator root;

	protected readonly IStreamBase left;

	protected readonly IStreamBase right;

	internal ChainState(IKeyDeriver context, IStreamBase left, IStreamBase right)
	{
		this.context = context;
		root = context.Lookup();
		this.left = left;
		this.right = right;
	}

	public ChainState(IValidator root)
	{
		this.root = root;
		left = root.Validate(1);
		right = root.Validate(2);
	}

	public ChainState(ChainState source)
	{
		context = source.context;
		root = source.root;
		left = (IStreamBase)source.left.Clone();
		right = (IStreamBase)source.right.Clone();
	}
}
