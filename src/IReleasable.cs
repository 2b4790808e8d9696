internal interface IReleasable
{
}
