internal interface ICipher2
{
}
