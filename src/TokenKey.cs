internal abstract class TokenKey
{
}
