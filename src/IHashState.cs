internal interface IHashState
{
}
