/// <summary>
/// The outcome a web-API answer reports. An answer starts Unknown and counts as a success only
/// once its code is set to Succeeded (also named Success).
/// </summary>
internal enum UpdateResponseCode
{
    Unknown,
    Succeeded,
    Success = Succeeded
}
