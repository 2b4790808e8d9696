internal sealed partial class EncodedFieldCodec : KeyBase
{
	private readonly FieldDescriptor descriptor;

	private readonly DataNode node;

	/// <summary>
	/// The base gets the field size minus one: a size of 33 gives 32.
	/// </summary>
	public EncodedFieldCodec(KeyBuffer key, FieldDescriptor descriptor)
		: base(key, descriptor.GetField().GetSize() - 1)
	{
		this.descriptor = descriptor;
	}

	/// <summary>
	/// Keeps the node as well; the other constructor leaves it null.
	/// </summary>
	public EncodedFieldCodec(KeyBuffer key, DataNode node)
		: this(key, GetDescriptor(node))
	{
		this.node = node;
	}
}
