/// <summary>
/// The id of an LZMA coder property that an IRecordWriter sets (the LZMA format's coder property
/// ids, with their numbers).
/// </summary>
internal enum Column
{
    DictionarySize = 1,
    PosStateBits = 5,
    LitContextBits = 6,
    LitPosBits = 7,
    NumFastBytes = 8,
    MatchFinder = 9,
    Algorithm = 12,
    EndMarker = 14
}
