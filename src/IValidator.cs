internal interface IValidator
{
}
