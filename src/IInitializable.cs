internal interface IInitializable
{
}
