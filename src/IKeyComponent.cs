internal interface IKeyComponent
{
}
