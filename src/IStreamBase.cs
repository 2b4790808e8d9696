internal interface IStreamBase
{
}
