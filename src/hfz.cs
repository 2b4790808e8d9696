internal abstract class hfz
{
}
