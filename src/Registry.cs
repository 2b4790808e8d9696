using System.Collections.Generic;

/// <summary>
/// The readings of a set of acquisition lists by ECU address: each address maps to the reading
/// that starts at it, so that an address is acquired once.
/// </summary>
public sealed class Registry : Dictionary<uint, SampleReading>
{
}
