internal interface IAeadCipher
{
}
