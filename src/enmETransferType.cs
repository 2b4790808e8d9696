/// <summary>
/// The direction a memory transfer setting applies to: E2R when writing, E2W when reading.
/// </summary>
public enum enmETransferType
{
    enmE2R = 0,
    enmE2W = 1,
}
