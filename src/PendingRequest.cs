internal class PendingRequest
{
}
