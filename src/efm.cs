/// <summary>
/// The CAN connection of the CCP master: the adapter that carries its command and data frames.
/// The adapter's driver is not available here.
/// </summary>
internal abstract class efm
{
}
