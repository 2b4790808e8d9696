/// <summary>
/// Text shown for a web-API answer's outcome.
/// </summary>
internal static class ResponseFormatter
{
    public static string GetDescription(UpdateResponseCode code)
    {
        return code.ToString();
    }
}
