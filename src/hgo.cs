internal class hgo : hfz
{
}
