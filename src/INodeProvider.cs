internal interface INodeProvider
{
}
