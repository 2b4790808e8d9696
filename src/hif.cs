internal class hif
{
}
