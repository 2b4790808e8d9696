internal interface IModeCipher
{
}
