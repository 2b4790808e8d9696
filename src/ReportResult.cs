/// <summary>
/// The answer of ReportingJob.
/// </summary>
internal class ReportResult : UnlockResponse
{
}
