internal interface IConfigurable
{
}
