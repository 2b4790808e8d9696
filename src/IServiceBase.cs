internal interface IServiceBase
{
}
