internal class ehv
{
}
