internal abstract class btw
{
}
