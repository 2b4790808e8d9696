internal interface ICipher
{
}
