/// <summary>
/// The data of a characteristic or axis of the tune. The tune model holds the full class; the
/// write request needs only the type.
/// </summary>
public class CharacteristicData
{
}
