/// <summary>
/// The kind of engine the control unit runs: combustion or electric. The tune's channel flags
/// (App.Charting.ChannelFlags) give it.
/// </summary>
public enum EcuMode
{
    ICE = 0,
    EV = 1
}
