internal interface ICloseable
{
}
