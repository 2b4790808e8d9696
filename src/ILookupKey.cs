/// <summary>
/// Marker interface implemented by KeyData; the files call none of its members.
/// </summary>
internal interface ILookupKey
{
}
