internal class ckp
{
}
