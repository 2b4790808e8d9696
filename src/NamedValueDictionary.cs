using System.Collections.Generic;

/// <summary>
/// Named values of an ASAP2 module (system constants), by name.
/// </summary>
public sealed class NamedValueDictionary : SortedDictionary<string, string>
{
}
