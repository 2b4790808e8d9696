internal interface INameKey
{
}
