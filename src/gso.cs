using IxroTec.UI.Eldevo;

/// <summary>
/// The acquisition (DAQ) lists of the CCP master, by list number.
/// </summary>
internal sealed class gso : HandlerTable
{
}
