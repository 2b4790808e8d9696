internal abstract class SourceBase
{
}
