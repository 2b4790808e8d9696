/// <summary>
/// Key of an entry in the web API's keyed dictionaries (request fields, answers read from a
/// stream).
/// </summary>
internal enum ConfigKey
{
}
