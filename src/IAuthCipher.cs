internal interface IAuthCipher
{
}
