internal interface IPosition
{
}
