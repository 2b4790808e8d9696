internal interface IKeyTransform
{
}
