internal interface IFactory2
{
}
