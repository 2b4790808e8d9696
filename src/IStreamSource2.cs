internal interface IStreamSource2
{
}
