/// <summary>
/// A record with value equality that pairs a parameter key with its layout parameter.
/// </summary>
public sealed record TabParameterEntry(ParameterKey Key, LayoutParameter Value);
