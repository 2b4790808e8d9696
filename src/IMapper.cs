internal interface IMapper
{
}
