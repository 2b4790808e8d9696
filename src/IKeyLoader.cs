internal interface IKeyLoader
{
}
