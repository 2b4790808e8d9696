/// <summary>
/// PublicKeyBase subclass storing a point encoding and passing false and the descriptor to the
/// base.
/// </summary>
internal sealed class ChannelHandler : PublicKeyBase
{
	private readonly PointEncoding point;

	internal ChannelHandler(ExternalDescriptor descriptor, PointEncoding point)
		: base(false, descriptor)
	{
		this.point = point;
	}
}
