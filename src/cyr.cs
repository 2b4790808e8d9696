internal class cyr
{
}
