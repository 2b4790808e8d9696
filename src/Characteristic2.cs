/// <summary>
/// A characteristic of the tune. The tune model holds the full class; the write request needs
/// only the type.
/// </summary>
public class Characteristic2
{
}
