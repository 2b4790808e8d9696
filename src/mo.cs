/// <summary>
/// Decimal prefixes of units, valued by their power of ten.
/// </summary>
internal enum mo
{
    Micro = -6,
    Milli = -3,
    Kilo = 3,
    Mega = 6
}
