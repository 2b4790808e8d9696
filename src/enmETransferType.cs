/// <summary>
/// The direction of a transfer between the program and the ECU that a setting belongs to
/// (<see cref="SettingsAttribute"/>).
/// </summary>
public enum enmETransferType
{
    enmE2R,
    enmE2W
}
