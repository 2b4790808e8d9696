internal sealed class TreeNodes : IConfigurable
{
	private readonly int depth;

	private readonly int index;

	private readonly IConfigurable[] children;

	private readonly int length;

	internal TreeNodes(int depth, int index, IConfigurable[] children)
	{
		this.depth = depth;
		this.index = index;
		this.children = children;
		// Length is computed once here; changing the children array later does not update it.
		length = LeaveOpenStream.ComputeLength(children);
	}

	/// <summary>Length of the whole constructed encoding: header and all children.</summary>
	public int GetLength() => LeaveOpenStream.GetEncodedLength(index, length);
}
