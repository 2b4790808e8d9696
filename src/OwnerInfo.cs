internal class OwnerInfo
{
}
