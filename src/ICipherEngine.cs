internal interface ICipherEngine
{
}
