internal class Pbkdf2
{
}
