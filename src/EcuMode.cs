/// <summary>The kind of engine the ECU runs: combustion or electric. Valued as the channel flags.</summary>
public enum EcuMode
{
    ICE = 1,
    EV = 2
}
