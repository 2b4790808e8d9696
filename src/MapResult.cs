internal abstract class MapResult
{
}
