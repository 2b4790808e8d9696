/// <summary>
/// The output that encodings are written to.
/// </summary>
internal class ConfigContext
{
}
