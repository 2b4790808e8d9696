internal interface ITransformer
{
}
