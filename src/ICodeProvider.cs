internal interface ICodeProvider
{
}
