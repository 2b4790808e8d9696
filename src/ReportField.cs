/// <summary>
/// Names a field of the report that ReportingJob sends.
/// </summary>
internal enum ReportField
{
}
