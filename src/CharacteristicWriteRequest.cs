/// <summary>
/// Wraps a Characteristic2 in a request whose command is always WriteCharacteristic, passing the
/// callback and flag to the base request.
/// </summary>
internal sealed class CharacteristicWriteRequest : EcuRequest
{
    public Characteristic2 Request;
    
    public CharacteristicWriteRequest(Characteristic2 request, EcuRequest.EcuCallback callback, bool flag = false)
      : base(EcuRequest.EcuCommand.WriteCharacteristic, callback, flag)
    {
        this.Request = request;
    }
}
