/// <summary>
/// Marks the ASAP2 nodes that describe the memory image of the unit (module, header records).
/// </summary>
public interface IImageHeader
{
}
