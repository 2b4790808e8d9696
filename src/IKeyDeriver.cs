internal interface IKeyDeriver
{
}
