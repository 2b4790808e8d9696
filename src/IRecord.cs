/// <summary>
/// A record of control unit memory (a segment image with a name and an address).
/// </summary>
public interface IRecord
{
}
