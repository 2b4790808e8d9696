internal interface IKeyHolder
{
}
