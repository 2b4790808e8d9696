internal abstract class Encryptor2
{
}
