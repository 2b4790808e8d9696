/// <summary>
/// A request that carries one characteristic's axis data for the WriteAxis command; the callback
/// and flag go unchanged to EcuRequest.
/// </summary>
internal sealed class AxisWriteRequest : EcuRequest
{
    public CharacteristicData Axis;

    public AxisWriteRequest(CharacteristicData axis, EcuRequest.EcuCallback callback, bool flag = false)
        : base(EcuRequest.EcuCommand.WriteAxis, callback, flag)
    {
        this.Axis = axis;
    }
}
